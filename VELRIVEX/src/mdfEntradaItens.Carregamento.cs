/*
 * Sets up a product-item entry form when it loads and handles typing in its cost and tax boxes,
 * adapting to the caller named in strQuemChamou ("NF", "PedCmp", "IncCot", "Cotacao").
 * mdfEntradaItens_Load zeroes the numeric boxes, fills values for an existing item, loads bonus
 * items from BONIFICACOES_ITENS, shows or hides the sale-price group, reads a per-caller registry
 * preference, reshapes the layout for the caller and locks everything when _Status is 'C'.
 * blnCarregando is cleared only after this setup, so handlers such as
 * txtPercMargemBruta_TextChanged skip recalculation until the full calculation runs once at the
 * end of Load. Each cost pair (percent box and value box) has KeyPress handlers that set a
 * blnAlterando* flag naming the box being typed in and a *Personalizado flag marking a manual
 * override; the matching Leave handler clears the editing flag. AddProduto, ProdutoExisteEmPedido
 * and ProdutoExisteEmIncCot check a bar code against the items already included before filling the
 * form.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using Draberix.Class;
using enmDominioControle = Draberix.Controls.Constantes.enmDominioControle;
using Draberix.Dialog;
using Draberix.Forms;
using Draberix.Solus.Data;

namespace VELRIVEX
{
    public partial class mdfEntradaItens : BaseMdf
    {
        /// <summary>
        /// Walks only the direct children of Container and does not recurse into nested panels. The
        /// exact-type test means a control derived from TextNF is skipped. Each matching box gets
        /// Valor, written with the digit count that belongs to its Dominio. A box whose Dominio is
        /// nenhum or any domain not listed keeps its text.
        /// </summary>
        private void AlterarTodosTxtPara(Control.ControlCollection Container, decimal Valor)
        {
            foreach (Control ctrl in Container)
                if (ctrl.GetType() == typeof(TextNF))
                    try
                    {
                        enmDominioControle Dom = ((TextNF)ctrl).Dominio;
                        if (Dom != enmDominioControle.nenhum)
                            switch (Dom)
                            {
                                case enmDominioControle.Percentual:
                                    AlterarValorTxt ((TextNF)ctrl, Valor, Global.Dados.Param.Geral.DigitsPercentual);
                                    break;
                                case enmDominioControle.Qtde:
                                    AlterarValorTxt ((TextNF)ctrl, Valor, Global.Dados.Param.Geral.DigitsQtde);
                                    break;
                                case enmDominioControle.Valor:
                                    AlterarValorTxt ((TextNF)ctrl, Valor, Global.Dados.Param.Geral.DigitsValor);
                                    break;
                                case enmDominioControle.Custo:
                                    AlterarValorTxt ((TextNF)ctrl, Valor, Global.Dados.Param.Geral.DigitsPrecoCusto);
                                    break;
                                case enmDominioControle.Venda:
                                    AlterarValorTxt ((TextNF)ctrl, Valor, Global.Dados.Param.Geral.DigitsPrecoVenda);
                                    break;
                                default: break;
                            }
                    }
                    catch
                    {
                        // If reading the domain or writing the value throws, the box is still
                        // forced to zero with the percentual digit count, whatever its domain, and
                        // the loop goes on to the next control.
                        AlterarValorTxt((TextNF)ctrl, decimal.Zero, Global.Dados.Param.Geral.DigitsPercentual);
                        continue;
                    }
        }

        /// <summary>
        /// Disabling greys only the text, so the background is also set to the system Control
        /// colour to make the box look locked, like the other locked fields on this form.
        /// </summary>
        private void DesabilitaTextBox(TextNF txt)
        {
            txt.Enabled = false;
            txt.BackColor = System.Drawing.SystemColors.Control;
        }

        /// <summary>
        /// Scans ItensBonificacao_Prod in order and returns the Valor of the first entry whose
        /// CodBarra equals the trimmed bar code in txtCodBarra. It returns 0 when the list is null
        /// or nothing matches. Only the typed text is trimmed; each entry's CodBarra is compared as
        /// stored.
        /// </summary>
        private decimal RetornaValorBonificacao()
        {
            decimal result = 0;
            if (ItensBonificacao_Prod != null)
            {
                foreach (cls_Bonificacoes_Prod itemBon in ItensBonificacao_Prod)
                {
                    if (itemBon.CodBarra == txtCodBarra.Text.Trim())
                    {
                        result = itemBon.Valor;
                        break;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Does nothing unless blnUsaBonificacao is set. Otherwise it reads every
        /// BONIFICACOES_ITENS row for intIDBonificacoes and appends one cls_Bonificacoes_Itens per
        /// row to ItensBonificacao. The list is not cleared here, so rows already in it stay, and
        /// loaded rows are added after them.
        /// </summary>
        private void CarregaBonificacoesItens()
        {
            if (blnUsaBonificacao)
            {
                DataSet ds = new DataSet();
                string sSql = "SELECT * FROM BONIFICACOES_ITENS WHERE IDBONIFICACOES = " + intIDBonificacoes.ToString();
                int i = 0;
                ds = Global.Dados.db.AsDataset(sSql, "BONIFICACOES_ITENS");
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        for (int j = 0; j <= (ds.Tables[0].Rows.Count - 1); j++)
                        {
                            cls_Bonificacoes_Itens item = new cls_Bonificacoes_Itens();
                            // Numero_ItemArray is a 1-based position: i is incremented before it
                            // is assigned, so rows j=0,1,2 get 1,2,3.
                            item.Numero_ItemArray = (i = i + 1);
                            item.IDBonificacoes_Itens = ConvertValue.ToInt(ds.Tables[0].Rows[j]["IDBONIFICACOES_ITENS"].ToString());
                            item.IDBonificacoes = ConvertValue.ToInt(ds.Tables[0].Rows[j]["IDBONIFICACOES"].ToString());
                            item.CodBarra = ds.Tables[0].Rows[j]["CODBARRA"].ToString();
                            item.Qtde = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["QTDE"].ToString());
                            // QtdeAnterior starts as a copy of the loaded Qtde, and Alterado is
                            // set to false below, so each row begins as loaded and unchanged.
                            item.QtdeAnterior = item.Qtde;
                            item.QtdeEmbal = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["QTDEEMBAL"].ToString());
                            item.QtdeTotal = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["QTDETOTAL"].ToString());
                            item.VlrUnEmbal = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["VLRUNEMBAL"].ToString());
                            item.CustoUnitario = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["CUSTOUNITARIO"].ToString());
                            item.CustoTotal = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["CUSTOTOTAL"].ToString());
                            item.PercICMSDeb = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["PERCICMSDEB"].ToString());
                            item.PercICMSCred = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["PERCICMSCRED"].ToString());
                            item.ISS = ConvertValue.ToDecimal(ds.Tables[0].Rows[j]["ISS"].ToString());
                            item.Alterado = false;

                            // One extra query per row fetches the product's DESCRNF by bar code,
                            // with the code wrapped by QuotedStr.
                            item.DescricaoProduto = Global.Dados.db.SQL("SELECT DESCRNF FROM CDPRODUTOS WHERE CODBARRA = " + Global.Dados.dbu.QuotedStr(item.CodBarra)).ToString();
                            // The bonus quantity and bonus value start at zero for every loaded
                            // row; no stored column fills them.
                            item.QtdeBonificado = 0;
                            item.ValorBonificado = 0;

                            ItensBonificacao.Add(item);
                        }
                    }                       
                }
            }
        }
        private void mdfEntradaItens_Load(object sender, EventArgs e)
        {
            // The PIS and Cofins flags both take the result of one ApuraCredPisCofins call for the
            // current store in Global.aLoja.
            blnAplicaPis = blnAplicaCofins = Empresa.ApuraCredPisCofins(Global.aLoja.ToInt());

            if (blnIncluindo)
            {
                // Only a new item gets default taxation here; an existing item gets its values
                // from Carrega_Valores_Alteracao below.
                InicializaTributacao();
            }
            // The numeric boxes in tbItens are zeroed before Carrega_Valores_Alteracao runs, so
            // the loaded values overwrite the zeros and not the reverse.
            AlterarTodosTxtPara(tbItens.Controls, 0);
            lblUnidade.Text = "";
            txtCodBarra.Select();
            if (!blnIncluindo)
            {
                Carrega_Valores_Alteracao();
            }
            else
            {
                // When a new item arrives with both bar code and product already filled, focus
                // moves straight to the quantity box.
                if (txtCodBarra.Text != "" && lblProduto.Text != "")
                {
                    txtQtde.Select();
                }
            }
            // Shows the bonus value for the current bar code, formatted with the cost digit count.
            txtValorBonificado.Text = RetornaValorBonificacao().ToString();
            FNC.FormataNumero(txtValorBonificado, Global.Dados.Param.Geral.DigitsPrecoCusto, true);
            btnBonificar.Enabled = blnUsaBonificacao;
            CarregaBonificacoesItens();
            // Every label and box of the sale-price formation group follows blnFormacaoPrecoVenda.
            // For some controls only one property is set: txtPercICMSDebito, txtVlrDespFixas,
            // txtVlrDespVariaveis, txtVlrPIS and txtVlrCofins change only Visible, and the two
            // gross-margin boxes change only Enabled.
            lblPrecoVenda.Enabled = blnFormacaoPrecoVenda;
            lblPrecoVenda.Visible = blnFormacaoPrecoVenda;
            txtVlrPrecoVenda.Enabled = blnFormacaoPrecoVenda;
            txtVlrPrecoVenda.Visible = blnFormacaoPrecoVenda;
            lblICMSDebito.Enabled = blnFormacaoPrecoVenda;
            lblICMSDebito.Visible = blnFormacaoPrecoVenda;
            txtPercICMSDebito.Visible = blnFormacaoPrecoVenda;
            txtVlrICMSDebito.Enabled = blnFormacaoPrecoVenda;
            txtVlrICMSDebito.Visible = blnFormacaoPrecoVenda;
            lblDifICMSDeb.Enabled = blnFormacaoPrecoVenda;
            lblDifICMSDeb.Visible = blnFormacaoPrecoVenda;
            txtDiferencaICMSDeb.Enabled = blnFormacaoPrecoVenda;
            txtDiferencaICMSDeb.Visible = blnFormacaoPrecoVenda;
            lblDespFixas.Enabled = blnFormacaoPrecoVenda;
            lblDespFixas.Visible = blnFormacaoPrecoVenda;
            txtPercDespFixas.Enabled = blnFormacaoPrecoVenda;
            txtPercDespFixas.Visible = blnFormacaoPrecoVenda;
            txtVlrDespFixas.Visible = blnFormacaoPrecoVenda;
            lblDespIndiretas.Enabled = blnFormacaoPrecoVenda;
            lblDespIndiretas.Visible = blnFormacaoPrecoVenda;
            txtPercDespVariaveis.Enabled = blnFormacaoPrecoVenda;
            txtPercDespVariaveis.Visible = blnFormacaoPrecoVenda;
            txtVlrDespVariaveis.Visible = blnFormacaoPrecoVenda;
            lblPIS.Enabled = blnFormacaoPrecoVenda;
            lblPIS.Visible = blnFormacaoPrecoVenda;
            txtPercPIS.Enabled = blnFormacaoPrecoVenda;
            txtPercPIS.Visible = blnFormacaoPrecoVenda;
            txtVlrPIS.Visible = blnFormacaoPrecoVenda;
            lblCofins.Enabled = blnFormacaoPrecoVenda;
            lblCofins.Visible = blnFormacaoPrecoVenda;
            txtPercCofins.Enabled = blnFormacaoPrecoVenda;
            txtPercCofins.Visible = blnFormacaoPrecoVenda;
            txtVlrCofins.Visible = blnFormacaoPrecoVenda;
            lblPrecoEfetivo.Enabled = blnFormacaoPrecoVenda;
            lblPrecoEfetivo.Visible = blnFormacaoPrecoVenda;
            txtVlrPrecoEfetivo.Enabled = blnFormacaoPrecoVenda;
            txtVlrPrecoEfetivo.Visible = blnFormacaoPrecoVenda;
            lblMargemLiquida.Enabled = blnFormacaoPrecoVenda;
            lblMargemLiquida.Visible = blnFormacaoPrecoVenda;
            txtMargemLiquida.Enabled = blnFormacaoPrecoVenda;
            txtMargemLiquida.Visible = blnFormacaoPrecoVenda;
            txtPercMargemBruta.Enabled = blnFormacaoPrecoVenda;
            txtVlrMargemBruta.Enabled = blnFormacaoPrecoVenda;

            // Product creation is unavailable for status 'A' or 'C'. This test runs before the 'C'
            // block at the end, which changes _Status to 'B'.
            if ((_Status == 'A') || (_Status == 'C'))
            {
                btnCriaProduto.Enabled = false;
                btnCriaProduto.BackColor = System.Drawing.SystemColors.Control;
            }
            // With no supplier code in strCodForn, the option to list that supplier's products is
            // disabled.
            if (strCodForn == "")
            {
                cbTrazerProdutosFornecedor.Enabled = false;
            }
            // blnCarregando is cleared only after all boxes are filled. The full calculation and
            // the sale-price calculation then run once on complete data, and change handlers start
            // recalculating from here on.
            blnCarregando = false;
            CalculaTudo(txtQtde);
            Calcula_VlrPrecoVenda(txtVlrPrecoVenda);
            this.Hints.RemoveAll();
            this.Hints.SetToolTip(this.btnPesqProduto, "Pesquisar Produto");
            this.Hints.SetToolTip(this.btnPesqTributacao, "Pesquisar Tributação");
            this.Hints.SetToolTip(this.btnCriaProduto, "Criar novo Produto");
            this.Hints.SetToolTip(this.btnAlterarCodProdForn, "Alterar código do produto no fornecedor");
            // The preference key under HKEY_CURRENT_USER depends on the caller, for example
            // "Modelos.NF" or "Modelos.Cotacao". Reg is also read by btnPesqProduto_Click, so it
            // has to be created here before that button can work.
            Reg = new Draberix.Functions.Regedit("Modelos." + strQuemChamou, Draberix.Functions.enmTypeKeyRegistry.HKEY_CURRENT_USER);
            object oTrzProdForn = Reg.Read("trzProdForn");
            // A missing trzProdForn value, or one that cannot convert to bool, unchecks the box
            // and writes false back, so the next load finds a valid value.
            if (oTrzProdForn != null)
            {
                try
                {
                    cbTrazerProdutosFornecedor.Checked = System.Convert.ToBoolean(oTrzProdForn);
                }
                catch
                {
                    cbTrazerProdutosFornecedor.Checked = false;
                    Reg.Write("trzProdForn", false);
                }
            }
            else
            {
                cbTrazerProdutosFornecedor.Checked = false;
                Reg.Write("trzProdForn", false);
            }
            // For a quotation, quantity is entered through the package quantity; txtQtde is locked
            // and focus starts on txtQtdeEmbalagem.
            if (strQuemChamou == "Cotacao")
            {
                txtQtdeEmbalagem.Select();
                txtQtde.BackColor = System.Drawing.SystemColors.Control;
                txtQtde.Enabled = false;
            }
            // For "IncCot" the form becomes a compact quantity entry. DesabilitaComponents runs
            // first, then only the bar code, product search and create buttons, product label,
            // captions and the three quantity boxes are shown again. Those boxes move 98 pixels
            // left and 30 up. The form height is 172 * 1.20 = 206.4, truncated to 206.
            if (strQuemChamou == "IncCot")
            {
                DesabilitaComponents();
                txtCodBarra.Visible = true;
                btnPesqProduto.Visible = true;
                btnCriaProduto.Visible = true;

                lblProduto.Visible = true;
                label4.Visible = true;
                label1.Visible = true;
                label3.Visible = true;
                label5.Visible = true;

                txtQtde.Visible = true;
                txtQtdeEmbalagem.Visible = true;
                txtQtdeTotal.Visible = true;

                this.tcEditor.Height = 135;
                this.tcEditor.Width = 525;
                this.Height = (int)(172 * 1.20);
                this.Width = 544;

                label5.Left = label5.Left - 98;
                label3.Left = label3.Left - 98;
                label1.Left = label1.Left - 98;
                txtQtdeTotal.Left = txtQtdeTotal.Left - 98;
                txtQtdeEmbalagem.Left = txtQtdeEmbalagem.Left - 98;
                txtQtde.Left = txtQtde.Left - 98;

                label1.Top = label1.Top - 30;
                txtQtde.Top = txtQtde.Top - 30;
                label3.Top = label3.Top - 30;
                txtQtdeEmbalagem.Top = txtQtdeEmbalagem.Top - 30;
                label5.Top = label5.Top - 30;
                txtQtdeTotal.Top = txtQtdeTotal.Top - 30;

                // Centres the form on the primary screen with integer division: a 1920-pixel-wide
                // screen and a 544-pixel form give 960 - 272 = 688.
                this.Left = Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
                this.Top = Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2;

            }
            else if (strQuemChamou == "Cotacao")
            {
                //impostos de quando compra
                cbTrazerProdutosFornecedor.Enabled = false;
                // For "Cotacao" both this branch and the earlier quotation block run. The
                // purchase-tax value boxes are locked and greyed, the current stock, price and
                // margin comparisons are hidden, and the form is resized to 422 high and centred
                // again.
                txtVlrSubstituicao.Enabled = false;
                txtVlrFrete.Enabled = false;
                txtVlrIPI.Enabled = false;
                txtVlrSeguro.Enabled = false;
                txtVlrDespFinanceiro.Enabled = false;
                txtVlrDespAces.Enabled = false;
                txtVlrSubstituicao.BackColor = System.Drawing.SystemColors.Control;
                txtVlrFrete.BackColor = System.Drawing.SystemColors.Control;
                txtVlrIPI.BackColor = System.Drawing.SystemColors.Control;
                txtVlrSeguro.BackColor = System.Drawing.SystemColors.Control;
                txtVlrDespFinanceiro.BackColor = System.Drawing.SystemColors.Control;
                txtVlrDespAces.BackColor = System.Drawing.SystemColors.Control;
                lblMargemAtual.Visible = false;
                lblPrecoCustoAtual.Visible = false;
                lblPrecoVendaAtual.Visible = false;
                lblEstoqueCadastroAtual.Visible = false;
                lblMargemParametro.Visible = false;
                lblMargemBruta.Visible = false;
                txtVlrMargemBruta.Visible = false;
                txtMargemParametro.Visible = false;
                txtEstoqueAtual.Visible = false;
                txtEstoqueIdeal.Visible = false;
                txtEstoqueMinimo.Visible = false;
                txtPrecoVendaAtual.Visible = false;
                txtPrecoCustoAtual.Visible = false;
                txtMargemAtual.Visible = false;
                txtPercMargemBruta.Enabled = false;
                txtPercMargemBruta.Visible = false;
                tcEditor.Height = 350;
                this.Height = 422;
                this.Left = Screen.PrimaryScreen.Bounds.Width / 2 - this.Width / 2;
                this.Top = Screen.PrimaryScreen.Bounds.Height / 2 - this.Height / 2;
            }
            // For a purchase order the tax reduction and taxation code cannot be edited, and
            // taxation search is disabled.
            if (strQuemChamou == "PedCmp")
            {
                txtReducao.Enabled = false;
                txtReducao.BackColor = SystemColors.Control;
                txtCodTributacao.Enabled = false;
                txtCodTributacao.BackColor = SystemColors.Control;
                btnPesqTributacao.Enabled = false;
            }
            // Status 'C' is kept in status_tela and _Status becomes 'B'. Then every entry box is
            // locked. Cancel is hidden and Confirm takes its place, so Confirm is the only way out
            // of the form.
            if (_Status == 'C')
            {
                status_tela = _Status;
                _Status = 'B';
                DesabilitaTextBox(txtCodBarra);
                DesabilitaTextBox(txtCodigoFornecedor);
                DesabilitaTextBox(txtCodTributacao);
                DesabilitaTextBox(txtQtde);
                DesabilitaTextBox(txtQtdeEmbalagem);
                DesabilitaTextBox(txtQtdeTotal);
                DesabilitaTextBox(txtVlrUnCaixa);
                DesabilitaTextBox(txtVlrUnEmbal);
                DesabilitaTextBox(txtPercDesconto);
                DesabilitaTextBox(txtValorDesconto);
                DesabilitaTextBox(txtValorLiquido);
                DesabilitaTextBox(txtValorTotal);
                DesabilitaTextBox(txtReducao);
                DesabilitaTextBox(txtBaseICMS);
                DesabilitaTextBox(txtValorICMSNF);
                DesabilitaTextBox(txtPercICMSCredito);
                DesabilitaTextBox(txtValorICMSCredito);
                DesabilitaTextBox(txtValorBonificado);
                DesabilitaTextBox(txtVlrPrecoVenda);
                DesabilitaTextBox(txtVlrICMSDebito);
                DesabilitaTextBox(txtDiferencaICMSDeb);
                DesabilitaTextBox(txtPercDespFixas);
                DesabilitaTextBox(txtVlrDespFixas);
                DesabilitaTextBox(txtPercDespVariaveis);
                DesabilitaTextBox(txtVlrDespVariaveis);
                DesabilitaTextBox(txtPercPIS);
                DesabilitaTextBox(txtVlrPIS);
                DesabilitaTextBox(txtPercCofins);
                DesabilitaTextBox(txtVlrCofins);
                DesabilitaTextBox(txtVlrPrecoEfetivo);
                DesabilitaTextBox(txtMargemLiquida);
                DesabilitaTextBox(txtPercSubstituicao);
                DesabilitaTextBox(txtVlrSubstituicao);
                DesabilitaTextBox(txtPercFrete);
                DesabilitaTextBox(txtVlrFrete);
                DesabilitaTextBox(txtPercIPI);
                DesabilitaTextBox(txtVlrIPI);
                DesabilitaTextBox(txtPercSeguro);
                DesabilitaTextBox(txtVlrSeguro);
                DesabilitaTextBox(txtPercDespFinanceiro);
                DesabilitaTextBox(txtVlrDespFinanceiro);
                DesabilitaTextBox(txtPercDespAces);
                DesabilitaTextBox(txtVlrDespAces);
                DesabilitaTextBox(txtCustoProduto);
                DesabilitaTextBox(txtCustoReal);
                DesabilitaTextBox(txtCustoTotal);
                DesabilitaTextBox(txtMargemAtual);
                DesabilitaTextBox(txtPrecoCustoAtual);
                DesabilitaTextBox(txtPrecoVendaAtual);
                DesabilitaTextBox(txtEstoqueAtual);
                DesabilitaTextBox(txtEstoqueIdeal);
                DesabilitaTextBox(txtEstoqueMinimo);
                DesabilitaTextBox(txtMargemParametro);
                DesabilitaTextBox(txtPercMargemBruta);
                DesabilitaTextBox(txtVlrMargemBruta);
                cbTrazerProdutosFornecedor.Enabled = false;
                btnCriaProduto.Enabled = false;
                btnCriaProduto.Visible = false;
                btnPesqProduto.Enabled = false;
                btnPesqTributacao.Enabled = false;
                btnCancelar.Enabled = false;
                btnCancelar.Visible = false;
                btnConfirmar.Location = btnCancelar.Location;
            }

        }

        /// <summary>
        /// If BarraIncluida says the code is new, purchase-order and "IncCot" callers first get the
        /// purchase information for the product. The code is then filled in, PesquisaBarra runs and
        /// focus moves to quantity. If the code is already included, "NF" or an empty caller get a
        /// warning, "PedCmp" and "IncCot" get the purchase information instead, and any other
        /// caller gets nothing. In every repeat case the bar code and supplier code are cleared and
        /// focus returns to the bar code.
        /// </summary>
        private void AddProduto(string aCodBarra)
        {
            if (!BarraIncluida(aCodBarra))
            {
                if (strQuemChamou == "PedCmp")
                {
                    ProdutoExisteEmPedido(aCodBarra);

                }
                else if (strQuemChamou == "IncCot")
                {
                    ProdutoExisteEmIncCot(aCodBarra);
                }
                txtCodBarra.Text = aCodBarra;
                PesquisaBarra();
                txtQtde.Select();
            }
            else
            {
                string msg = "";
                if (strQuemChamou == "NF")
                {
                    msg = "Este produto já foi incluído na nota fiscal. Favor verificar!";
                }
                else if (strQuemChamou == "PedCmp")
                {
                    ProdutoExisteEmPedido(aCodBarra);

                }
                else if (strQuemChamou == "IncCot")
                {
                    ProdutoExisteEmIncCot(aCodBarra);

                }
                else if (strQuemChamou == "")
                {
                    msg = "Este produto já foi incluído na nota fiscal. Favor verificar!";
                }

                // msg is filled only for "NF" or an empty caller, so other callers show no
                // warning.
                if (msg.Trim() != string.Empty)
                {
                    Msg.Warning(msg);
                }

                txtCodBarra.Clear();
                txtCodigoFornecedor.Clear();
                txtCodBarra.Select();
            }
        }

        /// <summary>
        /// Reads TrazerTudo from the same registry key as Load, so Load must already have created
        /// Reg. A missing or unconvertible value writes false back.
        /// </summary>
        private void btnPesqProduto_Click(object sender, EventArgs e)
        {
            object oTrzTudo = Reg.Read("TrazerTudo");
            bool lTrzTudo = false;
            if (oTrzTudo != null)
            {
                try
                {
                    lTrzTudo = System.Convert.ToBoolean(oTrzTudo);
                }
                catch
                {
                    Reg.Write("TrazerTudo", false);
                }
            }
            else
            {
                Reg.Write("TrazerTudo", false);
            }
        }

        /// <summary>
        /// Copies each entry of ItensIncluidos as a string, so an empty list gives a zero-length
        /// array. InfoProdCompra is then called with the bar code and the kind of lookup.
        /// </summary>
        private void ProdutoExisteEmBase(string aCodBarra, TipoInfoProdCompraEnum ip)
        {
            string[] ItensIncluidosArray = new string[ItensIncluidos.Count];

            for (int j = 0; j <= ItensIncluidos.Count - 1; j++)
            {
                ItensIncluidosArray[j] = ItensIncluidos[j].ToString();
            }
            clsInfoProdCompra.InfoProdCompra(aCodBarra, ItensIncluidosArray, ip);
        }

        /// <summary>
        /// The caller is checked again here, so a call from any other caller does nothing.
        /// </summary>
        private void ProdutoExisteEmPedido(string aCodBarra)
        {
            if (strQuemChamou == "PedCmp")
            {
                ProdutoExisteEmBase(aCodBarra, TipoInfoProdCompraEnum.PedidoCompra);
            }
        }

        /// <summary>
        /// Same guard as ProdutoExisteEmPedido, for "IncCot" with the quotation lookup.
        /// </summary>
        private void ProdutoExisteEmIncCot(string aCodBarra)
        {
            if (strQuemChamou == "IncCot")
            {
                ProdutoExisteEmBase(aCodBarra, TipoInfoProdCompraEnum.Cotacao);
            }
        }

        private void btnPesqTributacao_Click(object sender, EventArgs e)
        {
            // iNovo stays 0 when the search is cancelled, so the tributação box is left as it was.
            int iNovo = 0;
            // The search lists CDTRIBUTACAO rows whose IDSERVER is not null, in three columns. The
            // query object is disposed by the using block before the chosen code is applied.
            using (AdvancedQuery QueryTribut = new AdvancedQuery(Global.Dados.db, this.Name, "PesquisaTributacao"))
            {
                QueryTribut.Sql = "SELECT CODTRIB, SITTRIB, DESCRICAO FROM CDTRIBUTACAO";
                QueryTribut.AdditionalFilter = "IDSERVER IS NOT NULL ";
                QueryTribut.AddColumn("Código", "CODTRIB", 60, HorizontalAlignment.Right);
                QueryTribut.AddColumn("Sit. Trib", "SITTRIB", 60);
                QueryTribut.AddColumn("Descrição", "DESCRICAO", 230);

                if (QueryTribut.Confirmed())
                {
                    // The form is repainted after the search dialog closes and before the taxation
                    // lookup runs.
                    this.Update();
                    iNovo = QueryTribut.ID.ToInt();
                }
            }
            // A chosen ID of 0 is treated the same as a cancelled search.
            if (iNovo != 0)
            {
                txtCodTributacao.Text = iNovo.ToString();
                PesquisaTributacao();
            }
        }

        /// <summary>
        /// Any key other than Enter marks this box as the one being edited in the substituição
        /// pair; Enter leaves the flag unchanged. The override flag is set on every key, Enter
        /// included, before the shared handler runs.
        /// </summary>
        private void txtVlrSubstituicao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoSubstituicao = sender == txtVlrSubstituicao;
            }
            blnSubstituicaoPersonalizada = true;
            KeyPressGenerico(sender, e);
        }

        private void txtVlrSubstituicao_Leave(object sender, System.EventArgs e)
        {
            // LeaveGenerico runs while the editing flag is still set; the flag is cleared only
            // afterwards.
            LeaveGenerico(sender, e);
            blnAlterandoSubstituicao = false;
        }

        /// <summary>
        /// Same pattern as substituição, for the freight percent box.
        /// </summary>
        private void txtPercFrete_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoFrete = sender == txtPercFrete;
            }
            blnFretePersonalizado = true;
            KeyPressGenerico(sender, e);
        }

        private void txtPercFrete_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            blnAlterandoFrete = false;
        }

        /// <summary>
        /// Same pattern, for the IPI percent box.
        /// </summary>
        private void txtPercIPI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoIPI = sender == txtPercIPI;
            }
            blnIPIPersonalizado = true;
            KeyPressGenerico(sender, e);
        }


        private void txtPercIPI_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            blnAlterandoIPI = false;
        }

        /// <summary>
        /// Same pattern, for the insurance percent box.
        /// </summary>
        private void txtPercSeguro_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoSeguro = sender == txtPercSeguro;
            }
            blnSeguroPersonalizado = true;
            KeyPressGenerico(sender, e);
        }

        private void txtPercSeguro_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            blnAlterandoSeguro = false;
        }

        /// <summary>
        /// Same pattern, for the financial expense percent box.
        /// </summary>
        private void txtPercDespFinanceiro_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoFinanceiro = sender == txtPercDespFinanceiro;
            }
            blnFinanceiroPersonalizado = true;
            KeyPressGenerico(sender, e);
        }
        private void txtPercDespFinanceiro_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            blnAlterandoFinanceiro = false;
        }
        /// <summary>
        /// Same pattern, for the accessory expense percent box.
        /// </summary>
        private void txtPercDespAces_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoAcessorias = sender == txtPercDespAces;
            }
            blnAcessoriasPersonalizado = true;
            KeyPressGenerico(sender, e);
        }
        private void txtPercDespAces_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            blnAlterandoAcessorias = false;
        }
        /// <summary>
        /// ICMS credit sets only the editing flag; unlike the other pairs, it sets no override
        /// flag.
        /// </summary>
        private void txtPercICMSCredito_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoICMSCredito = sender == txtPercICMSCredito;
            }
            KeyPressGenerico(sender, e);
        }
        private void txtPercICMSCredito_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, e);
            blnAlterandoICMSCredito = false;
        }

        /// <summary>
        /// blnCalculaPrecoVenda is off while this box has focus. Leave formats the box with the
        /// sale-price digit count and turns it back on.
        /// </summary>
        private void txtVlrPrecoVenda_Enter(object sender, System.EventArgs e)
        {
            EnterGenerico(sender, new System.EventArgs());
            blnCalculaPrecoVenda = false;
        }

        private void txtVlrPrecoVenda_Leave(object sender, System.EventArgs e)
        {
            LeaveGenerico(sender, new System.EventArgs());
            FNC.FormataNumero(txtVlrPrecoVenda, Global.Dados.Param.Geral.DigitsPrecoVenda, true);
            blnCalculaPrecoVenda = true;
        }

        /// <summary>
        /// Percent half of the substituição pair, so either box sets blnAlterandoSubstituicao
        /// according to which one was typed in.
        /// </summary>
        private void txtPercSubstituicao_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoSubstituicao = sender == txtPercSubstituicao;
            }
            blnSubstituicaoPersonalizada = true;
            KeyPressGenerico(sender, e);
        }

        /// <summary>
        /// Enter is consumed and focus jumps to the first focusable box among substitution percent
        /// and freight percent. If neither can take focus, it goes to IPI percent without checking
        /// that box.
        /// </summary>
        private void txtValorICMSCredito_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                if (txtPercSubstituicao.CanFocus)
                {
                    txtPercSubstituicao.Select();
                    txtPercSubstituicao.SelectAll();

                }
                else if (txtPercFrete.CanFocus)
                {
                    txtPercFrete.Select();
                    txtPercFrete.SelectAll();
                }
                else
                {
                    txtPercIPI.Select();
                    txtPercIPI.SelectAll();
                }
            }
        }

        /// <summary>
        /// Value halves of the freight, IPI, insurance, financial and accessory pairs follow the
        /// same pattern as their percent boxes.
        /// </summary>
        private void txtVlrFrete_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoFrete = sender == txtVlrFrete;
            }
            blnFretePersonalizado = true;
            KeyPressGenerico(sender, e);
        }

        private void txtVlrIPI_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoIPI = sender == txtVlrIPI;
            }
            blnIPIPersonalizado = true;
            KeyPressGenerico(sender, e);
        }

        private void txtVlrSeguro_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoSeguro = sender == txtVlrSeguro;
            }
            blnSeguroPersonalizado = true;
            KeyPressGenerico(sender, e);
        }

        private void txtVlrDespFinanceiro_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoFinanceiro = sender == txtVlrDespFinanceiro;
            }
            blnFinanceiroPersonalizado = true;
            KeyPressGenerico(sender, e);
        }

        private void txtVlrDespAces_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoAcessorias = sender == txtVlrDespAces;
            }
            blnAcessoriasPersonalizado = true;
            KeyPressGenerico(sender, e);
        }

        private void txtValorICMSCredito_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != '\r')
            {
                blnAlterandoICMSCredito = sender == txtValorICMSCredito;
            }
            KeyPressGenerico(sender, e);
        }

        /// <summary>
        /// Enter in the last cost box is consumed and moves focus to the gross margin percent.
        /// </summary>
        private void txtVlrDespAces_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                e.Handled = true;
                txtPercMargemBruta.Select();
                txtPercMargemBruta.SelectAll();
            }
        }

        /// <summary>
        /// Recalculation happens only when blnCalculaTudo is set and loading is over. The colour
        /// update always runs, during loading too: text that converts to a negative value, such as
        /// "-5", turns red, and zero or positive text uses the normal window text colour.
        /// </summary>
        private void txtPercMargemBruta_TextChanged(object sender, EventArgs e)
        {
            if (blnCalculaTudo && !blnCarregando)
            {
                PercMargemBruta = txtPercMargemBruta.Text.ToDecimal();
                Calcula_VlrMargemBruta();
            }
            decimal dValor = ConvertValue.ToDecimal(txtPercMargemBruta.Text);

            if (dValor < 0)
            {
                txtPercMargemBruta.ForeColor = Color.Red;
            }
            else
            {
                txtPercMargemBruta.ForeColor = SystemColors.WindowText;
            }
        }
    }
}
