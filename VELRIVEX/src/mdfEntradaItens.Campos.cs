/*
 * Holds the controls of the item editor, the public fields that the caller fills before showing
 * the form and reads after it closes, and the event handlers that every value box shares.
 * Carrega_Valores_Alteracao copies the caller's item fields into the boxes. After that, each edit
 * reaches CalculaTudo through the Leave or TextChanged handler, which passes the box that changed.
 * The blnAlterandoTxt flag, set only inside AlterarValorTxt, marks writes made by the form itself,
 * so formatting or loading a box never starts a second calculation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Functions;
using enmDominioControle = Draberix.Controls.Constantes.enmDominioControle;

namespace VELRIVEX
{
    /// <summary>
    /// Parte do editor de itens com os controles da tela, as variáveis que o chamador preenche e lê,
    /// e os tratamentos de evento comuns a todas as caixas de valor.
    /// </summary>
    public partial class mdfEntradaItens : BaseMdf
    {
        #region Controles

        /// <summary>
        /// Every control of the editor lives on this page, and DesabilitaComponents hides them all
        /// by walking its Controls collection.
        /// </summary>
        private TabPage tbItens;
        private Label lblDescrAliquota;
        private Button btnPesqAliquota;
        private TextNF txtCodAliquota;
        private Label label23;
        private Button btnAlterarCodProdForn;
        private TextNF txtValorTotalCaixa;
        private Label label16;
        private TextNF txtEstoqueMinimo;
        private Label label18;
        private TextNF txtEstoqueIdeal;
        private Label lblUnidade;
        private Label label17;
        private CheckBox cbTrazerProdutosFornecedor;
        private Button btnCriaProduto;
        private TextNF txtCustoTotal;
        private Label label14;
        private Label label10;
        private TextNF txtValorICMSNF;
        private Label label8;
        private Label label6;
        private TextNF txtCodigoFornecedor;
        private Button btnBonificar;
        private TextNF txtValorBonificado;
        private TextNF txtVlrDespFixas;
        private TextNF txtPercDespFixas;
        private Label lblDespFixas;
        private TextNF txtDiferencaICMSDeb;
        private Label lblDifICMSDeb;
        private TextNF txtEstoqueAtual;
        private Label lblEstoqueCadastroAtual;
        private TextNF txtPrecoCustoAtual;
        private Label lblPrecoCustoAtual;
        private TextNF txtMargemLiquida;
        private Label lblMargemLiquida;
        private TextNF txtVlrPrecoEfetivo;
        private Label lblPrecoEfetivo;
        private TextNF txtVlrDespVariaveis;
        private TextNF txtPercDespVariaveis;
        private Label lblDespIndiretas;
        private TextNF txtVlrCofins;
        private TextNF txtPercCofins;
        private Label lblCofins;
        private TextNF txtVlrPIS;
        private TextNF txtPercPIS;
        private Label lblPIS;
        private TextNF txtVlrICMSDebito;
        private TextNF txtPercICMSDebito;
        private Label lblICMSDebito;
        private TextNF txtVlrPrecoVenda;
        private Label lblPrecoVenda;
        private TextNF txtVlrMargemBruta;
        private TextNF txtPercMargemBruta;
        private Label lblMargemBruta;
        private TextNF txtMargemParametro;
        private Label lblMargemParametro;
        private TextNF txtPrecoVendaAtual;
        private TextNF txtMargemAtual;
        private TextNF txtCustoReal;
        private TextNF txtCustoProduto;
        private TextNF txtVlrDespAces;
        private TextNF txtPercDespAces;
        private TextNF txtVlrDespFinanceiro;
        private TextNF txtPercDespFinanceiro;
        private TextNF txtVlrSeguro;
        private TextNF txtPercSeguro;
        private TextNF txtVlrIPI;
        private TextNF txtPercIPI;
        private TextNF txtVlrFrete;
        private TextNF txtPercFrete;
        private TextNF txtVlrSubstituicao;
        private TextNF txtPercSubstituicao;
        private Label lblPrecoVendaAtual;
        private Label lblMargemAtual;
        private Label lblCustoReal;
        private Label lblCustoProduto;
        private Label lblDespAcessorias;
        private Label lblDespFinanceiro;
        private Label lblSeguro;
        private Label lblIPI;
        private Label lblFrete;
        private Label lblSubstituicao;
        private Label label21;
        private TextNF txtValorICMSCredito;
        private Label label20;
        private TextNF txtPercICMSCredito;
        private TextNF txtBaseICMS;
        private Label label19;
        private TextNF txtReducao;
        private TextNF txtValorLiquido;
        private Label label13;
        private TextNF txtValorTotal;
        private Label label12;
        private TextNF txtValorDesconto;
        private Label label11;
        private TextNF txtPercDesconto;
        private TextNF txtVlrUnEmbal;
        private TextNF txtQtdeTotal;
        private Button btnPesqTributacao;
        private Label label15;
        private Label lblDescrTributacao;
        private TextNF txtCodTributacao;
        private Label label9;
        private Label label7;
        private Label label5;
        private Label label3;
        private TextNF txtQtdeEmbalagem;
        private Label label2;
        private TextNF txtVlrUnCaixa;
        private Label label1;
        private TextNF txtQtde;
        private Label lblProduto;
        private Button btnPesqProduto;
        private Label label4;
        private TextNF txtCodBarra;
        private Label label22;

        #endregion

        #region Variáveis do chamador

        /// <summary>
        /// Quem abriu a tela: "NF" ou "" (nota fiscal), "PedCmp" (pedido), "Cotacao" (resposta de
        /// cotação) ou "IncCot" (inclusão na cotação).
        /// </summary>
        public string strQuemChamou = "";
        public bool blnIncluindo = true;
        public char _Status;
        public string strCodForn = "";
        public bool blnFormacaoPrecoVenda;
        public bool blnCalculaTudo = true;
        /// <summary>
        /// Códigos de barras já lançados no documento, inclusive o do item em alteração.
        /// </summary>
        public List<string> ItensIncluidos = new List<string>();
        public List<string> _CodigosProdutosFornecedores = new List<string>();

        // Totais da capa do documento, que o item rateia
        public decimal TotalBrutoMercCapa;
        public decimal TotalSubstituicaoCapa;
        public decimal VlrFreteCapa;
        public decimal VlrSeguroCapa;
        public decimal VlrIPICapa;
        public decimal VlrFinanceiroCapa;
        public decimal VlrAcessoriasCapa;
        public int bytDestacaFreteCapa;
        public int bytDestacaSeguroCapa;
        public int bytDestacaFinanceiroCapa;
        public int bytDestacaAcessoriasCapa;

        // Bonificação
        public bool blnUsaBonificacao;
        public int intIDBonificacoes;
        public List<cls_Bonificacoes_Prod> ItensBonificacao_Prod = new List<cls_Bonificacoes_Prod>();
        public List<cls_Bonificacoes_Itens> ItensBonificacao = new List<cls_Bonificacoes_Itens>();

        /// <summary>
        /// Fica verdadeiro só quando o item foi confirmado.
        /// </summary>
        public bool blnConfirmouItem;
        public decimal QtdeEmbalAnterior;

        #endregion

        #region Valores do item

        public string strCodBarra = "";
        public string strCodProdForn = "";
        public string strDescricaoNF = "";
        public string strUndCompra = "";
        public string strUnidade = "";
        public bool blnPermiteFracionar;
        public bool blnProdServico;
        /// <summary>
        /// Carrega_Valores_Alteracao reads Tributacao.CodTributacaoAtual, where zero means no tax
        /// code is set and no tax search is made.
        /// </summary>
        public strctTributacao Tributacao;
        public stcICMSDebito IcmsDebito;
        /// <summary>
        /// These four flags are strings that default to "N".
        /// </summary>
        public string RedDentro = "N";
        public string RedFora = "N";
        public string ICMSDentro = "N";
        public string ICMSFora = "N";

        public decimal Qtde;
        public decimal QtdeEmbal;
        public decimal QtdeTotal;
        public decimal QtdeBonificada;
        public decimal VlrUnCaixa;
        public decimal vlrTotal;
        public decimal PercDesc;
        public decimal vlrDesc;
        public decimal vlrTotalCaixa;
        public decimal vlrUnEmbal;
        public decimal vlrLiquido;
        public decimal PercRed;
        public decimal PercReducao;
        public decimal vlrReducao;
        public decimal vlrBaseICMS;
        public decimal vlrBaseICMSUn;
        public decimal VlrICMS;
        public decimal VlrTotalICMS;
        public decimal PercAliqICMS;
        public decimal PercICMSCredito;
        public decimal VlrICMSCredito;
        public decimal VlrICMSCreditoUnitario;
        public decimal PercSubstituicao;
        public decimal vlrSubstituicao;
        public decimal VlrTotalSubstituicao;
        public decimal PercFrete;
        public decimal vlrFrete;
        public decimal PercIPI;
        public decimal VlrIPI;
        public decimal VlrTotalIPI;
        public decimal PercSeguro;
        public decimal VlrSeguro;
        public decimal PercFinanceiro;
        public decimal VlrFinanceiro;
        public decimal PercAcessorias;
        public decimal VlrAcessorias;
        public decimal vlrTributos;
        public decimal VlrPrecoCusto;
        public decimal VlrPrecoReal;
        public decimal PercMargemBruta;
        public decimal VlrMargemBruta;
        public decimal VlrMargemAtual;
        public decimal VlrMargemParam;
        public decimal VlrPrecoVenda;
        public decimal VlrICMSDebito;
        public decimal PercPIS;
        public decimal VlrPIS;
        public decimal PercCofins;
        public decimal VlrCofins;
        public decimal PercDespFixas;
        public decimal VlrDespFixas;
        public decimal PercDespVariaveis;
        public decimal VlrDespVariaveis;
        public decimal VlrPrecoEfetivo;
        public decimal VlrMargemLiquida;

        #endregion

        #region Variáveis da tela

        /// <summary>
        /// Verdadeiro até o fim do Load, para que carregar o item não dispare cálculos.
        /// </summary>
        private bool blnCarregando = true;
        private bool blnCalculaPrecoVenda = true;
        private bool blnCalculaBaseICMS;
        private bool blnCalculaSubstituicao;
        private bool blnAplicaPis;
        private bool blnAplicaCofins;
        private bool blnSubstituicaoPersonalizada;
        private bool blnFretePersonalizado;
        private bool blnIPIPersonalizado;
        private bool blnSeguroPersonalizado;
        private bool blnFinanceiroPersonalizado;
        private bool blnAcessoriasPersonalizado;
        private bool blnAlterandoSubstituicao;
        private bool blnAlterandoFrete;
        private bool blnAlterandoIPI;
        private bool blnAlterandoSeguro;
        private bool blnAlterandoFinanceiro;
        private bool blnAlterandoAcessorias;
        private bool blnAlterandoICMSCredito;
        /// <summary>
        /// Ligado enquanto a própria tela escreve numa caixa, para que o TextChanged não recalcule.
        /// </summary>
        private bool blnAlterandoTxt;
        private char status_tela;
        private char status_final;
        private Regedit Reg;
        private Regras regras = new Regras();

        #endregion

        public mdfEntradaItens()
        {
            // InitializeComponent creates and wires the controls declared above, including the
            // shared handlers at the end of this class.
            InitializeComponent();
        }

        /// <summary>
        /// Mostra na tela o item que o chamador passou nas variáveis públicas. O produto e a
        /// tributação são pesquisados de novo; quantidades, preços e encargos do item ficam como
        /// vieram, e o CalculaTudo do Load refaz os totais.
        /// </summary>
        private void Carrega_Valores_Alteracao()
        {
            // These copies are taken before the searches below, and the restore after them undoes
            // whatever the searches write into these two fields. For example, an item saved with a
            // package of 12 still shows 12 even if the product now says 6.
            decimal _QtdeEmbal = QtdeEmbal;
            decimal _VlrPrecoVenda = VlrPrecoVenda;

            // The stored code is written into the box before PesquisaBarra runs. Assigning Text
            // from code leaves Modified false, so the box's own Leave handler will not search the
            // product again.
            txtCodBarra.Text = strCodBarra;
            PesquisaBarra(false);
            // The supplier's product code is written after the product search, so the box shows
            // the item's own code rather than whatever the search put there.
            txtCodigoFornecedor.Text = strCodProdForn;
            // With a code of zero, the tax box and its description are left as the product search
            // set them.
            if (Tributacao.CodTributacaoAtual != 0)
            {
                txtCodTributacao.Text = Tributacao.CodTributacaoAtual.ToString();
                PesquisaTributacao(false);
            }

            QtdeEmbal = _QtdeEmbal;
            VlrPrecoVenda = _VlrPrecoVenda;
            // Every box is filled through AlterarValorTxt, so TextChanged does not recalculate
            // while the other boxes are still empty. Quantities use DigitsQtde, money uses
            // DigitsValor and percentages use DigitsPercentual. ICMS, cost and margin boxes are
            // not filled here and are left to CalculaTudo.
            AlterarValorTxt(txtQtde, Qtde, Global.Dados.Param.Geral.DigitsQtde);
            AlterarValorTxt(txtQtdeEmbalagem, QtdeEmbal, Global.Dados.Param.Geral.DigitsQtde);
            AlterarValorTxt(txtQtdeTotal, QtdeTotal, Global.Dados.Param.Geral.DigitsQtde);
            AlterarValorTxt(txtVlrUnCaixa, VlrUnCaixa, Global.Dados.Param.Geral.DigitsValor);
            AlterarValorTxt(txtPercDesconto, PercDesc, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtValorDesconto, vlrDesc, Global.Dados.Param.Geral.DigitsValor);
            AlterarValorTxt(txtPercSubstituicao, PercSubstituicao, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtVlrSubstituicao, vlrSubstituicao, Global.Dados.Param.Geral.DigitsValor);
            AlterarValorTxt(txtPercFrete, PercFrete, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtVlrFrete, vlrFrete, Global.Dados.Param.Geral.DigitsValor);
            AlterarValorTxt(txtPercIPI, PercIPI, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtVlrIPI, VlrIPI, Global.Dados.Param.Geral.DigitsValor);
            AlterarValorTxt(txtPercSeguro, PercSeguro, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtVlrSeguro, VlrSeguro, Global.Dados.Param.Geral.DigitsValor);
            AlterarValorTxt(txtPercDespFinanceiro, PercFinanceiro, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtVlrDespFinanceiro, VlrFinanceiro, Global.Dados.Param.Geral.DigitsValor);
            AlterarValorTxt(txtPercDespAces, PercAcessorias, Global.Dados.Param.Geral.DigitsPercentual);
            AlterarValorTxt(txtVlrDespAces, VlrAcessorias, Global.Dados.Param.Geral.DigitsValor);
            // The sale price uses DigitsPrecoVenda, the same number of digits DigitsDominio gives
            // a box whose domain is Venda.
            AlterarValorTxt(txtVlrPrecoVenda, VlrPrecoVenda, Global.Dados.Param.Geral.DigitsPrecoVenda);
        }

        /// <summary>
        /// Esconde todos os controles da aba; o Load mostra de novo os que o chamador usa.
        /// </summary>
        private void DesabilitaComponents()
        {
            // Only direct children of the page are changed. A control nested in a container is
            // hidden through its parent, and its own Visible flag is left as it was.
            foreach (Control ctrl in tbItens.Controls)
                ctrl.Visible = false;
        }

        private bool BarraIncluida(string aCodBarra)
        {
            // List.Contains makes an exact, case-sensitive comparison, so a code with extra spaces
            // does not match. Because the list also holds the code of the item being edited, that
            // item's own code returns true.
            return ItensIncluidos.Contains(aCodBarra);
        }

        /// <summary>
        /// Como no código de tributação, o produto só é pesquisado quando o código foi digitado ou
        /// confirmado com Enter.
        /// </summary>
        private void txtCodBarra_Leave(object sender, EventArgs e)
        {
            // LeaveGenerico runs first: it resets the highlight and, if the box has a domain,
            // formats the value and recalculates.
            LeaveGenerico(sender, e);
            // Modified is true only after the user types, because assigning Text from code resets
            // it. Clearing it before AddProduto stops a second Leave with no typing in between
            // from searching again. An empty box never searches.
            if (txtCodBarra.Text != "" & txtCodBarra.Modified == true)
            {
                txtCodBarra.Modified = false;
                AddProduto(txtCodBarra.Text.Trim());
            }
        }

        private void txtCodBarra_TextChanged(object sender, EventArgs e)
        {
            // The description is cleared on every change, so the previous product's name never
            // stands next to a code it does not belong to.
            lblProduto.Text = "";
        }

        /// <summary>
        /// Escreve o valor na caixa com as casas decimais pedidas, sem disparar o recálculo.
        /// </summary>
        private void AlterarValorTxt(TextNF txt, decimal valor, int digits)
        {
            // The earlier value is saved and restored rather than set back to false. That way a
            // nested call made while the flag is already on does not turn it off too early, and
            // the finally keeps an exception from FormataNumero from leaving it stuck on.
            bool _Anterior = blnAlterandoTxt;
            blnAlterandoTxt = true;
            try
            {
                txt.Text = valor.ToString();
                FNC.FormataNumero(txt, digits, true);
            }
            finally
            {
                blnAlterandoTxt = _Anterior;
            }
        }

        private int DigitsDominio(enmDominioControle Dom)
        {
            // Every domain not listed here, nenhum included, gets DigitsValor.
            switch (Dom)
            {
                case enmDominioControle.Percentual: return Global.Dados.Param.Geral.DigitsPercentual;
                case enmDominioControle.Qtde: return Global.Dados.Param.Geral.DigitsQtde;
                case enmDominioControle.Custo: return Global.Dados.Param.Geral.DigitsPrecoCusto;
                case enmDominioControle.Venda: return Global.Dados.Param.Geral.DigitsPrecoVenda;
                default: return Global.Dados.Param.Geral.DigitsValor;
            }
        }

        #region Eventos comuns das caixas

        /// <summary>
        /// The Info background marks the box that has focus, and SelectAll makes the first
        /// keystroke replace the old value instead of appending to it.
        /// </summary>
        private void EnterGenerico(object sender, EventArgs e)
        {
            ((TextBox)sender).BackColor = SystemColors.Info;
            ((TextBox)sender).SelectAll();
        }

        /// <summary>
        /// Caixas só de resultado passam o foco adiante.
        /// </summary>
        private void EnterGenericoDesativados(object sender, EventArgs e)
        {
            // The arguments move forward to the next control that is a tab stop, search inside
            // containers and wrap around, so a result box never keeps the focus.
            SelectNextControl((Control)sender, true, true, true, true);
        }

        /// <summary>
        /// Formata o valor digitado e recalcula o item a partir da caixa que perdeu o foco.
        /// </summary>
        private void LeaveGenerico(object sender, EventArgs e)
        {
            TextNF txt = (TextNF)sender;
            txt.BackColor = SystemColors.Window;
            // Boxes with domain nenhum, such as code boxes, only lose the highlight, with no
            // formatting or calculation.
            if (txt.Dominio != enmDominioControle.nenhum)
            {
                // The text is parsed by ConvertValue.ToDecimal and written back with its domain's
                // digits under the blnAlterandoTxt guard, so this rewrite does not fire a
                // calculation through TextChanged. CalculaTudo then runs once for the box.
                AlterarValorTxt(txt, ConvertValue.ToDecimal(txt.Text), DigitsDominio(txt.Dominio));
                CalculaTudo(sender);
            }
        }

        private void KeyPressGenerico(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true rejects the key. FNC.SomenteNumero decides this from the box
            // and its domain's digits. The cast means that only TextNF boxes may be wired to this
            // handler.
            e.Handled = FNC.SomenteNumero((TextBox)sender, e.KeyChar, DigitsDominio(((TextNF)sender).Dominio));
        }

        private void KeyDownGenerico(object sender, KeyEventArgs e)
        {
            // Enter is turned into Tab: Handled stops the default handling, and the Tab that
            // SendKeys posts moves the focus, which fires Leave and its recalculation.
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }

        private void TextChangedGenerico(object sender, EventArgs e)
        {
            // Typing therefore recalculates the item on every keystroke, while writes the form
            // makes through AlterarValorTxt are skipped.
            if (!blnAlterandoTxt)
                CalculaTudo(sender);
        }

        #endregion
    }
}
