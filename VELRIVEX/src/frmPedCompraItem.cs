using System;
using System.Data;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Controls;
using Draberix.Dialog;
using Draberix.Models;

namespace VELRIVEX
{
    /// <summary>
    /// Edita um item do pedido de compra: produto, quantidades, valor da caixa e encargos. O chamador
    /// define PedItem antes de abrir; na confirmação PedItem sai calculado.
    /// </summary>
    public class frmPedCompraItem : mdlBaseEdit
    {
        /// <summary>
        /// O tratador responde true em ProdInserido quando o produto já está no pedido.
        /// </summary>
        public delegate void PesquisaProdEventHandler(string CodBarra, out bool ProdInserido);
        public event PesquisaProdEventHandler OnPesquisaProd;

        public int CodForn { get; set; }
        public string DescForn { get; set; }
        public CRUD.bsCDPEDCOMPRAITEM PedItem { get; set; }
        public bool Bloqueio { get; set; }

        private System.ComponentModel.IContainer components = null;
        private Label lblForn;
        private kcmTextBox txtCodBar;
        private Button btnPesquisa;
        private kcmTextBox txtDescr;
        private kcmTextBox txtCodProdForn;
        private Button btnCodForn;
        private kcmTextBox txtQtdeCaixa;
        private kcmTextBox txtQtdeEmbal;
        private kcmTextBox txtQtdeTotal;
        private kcmTextBox txtVlrCaixa;
        private kcmTextBox txtVlrDesc;
        private kcmTextBox txtPercICMSCR;
        private kcmTextBox txtVlrFrete;
        private kcmTextBox txtVlrIPI;
        private kcmTextBox txtVlrSeguro;
        private kcmTextBox txtVlrDespFin;
        private kcmTextBox txtVlrDespAces;
        private kcmTextBox txtVlrSubs;
        private kcmTextBox txtTotal;
        private kcmTextBox txtPrecoCusto;

        public frmPedCompraItem()
        {
            InitializeComponent();
        }

        #region Métodos

        /// <summary>
        /// Passa os campos ao item e mostra o que Calculos deriva. O crédito de ICMS vem do percentual
        /// sobre a base, que só existe depois do primeiro cálculo; o segundo leva o crédito ao custo.
        /// </summary>
        private void CalcItem()
        {
            PedItem.Tab.QTDE = txtQtdeCaixa.AsDecimal;
            PedItem.Tab.QTDEEMBAL = txtQtdeEmbal.AsDecimal;
            PedItem.Tab.VLRUNCAIXA = txtVlrCaixa.AsDecimal;
            PedItem.Tab.VLRDESC = txtVlrDesc.AsDecimal;
            PedItem.Tab.VLRFRETE = txtVlrFrete.AsDecimal;
            PedItem.Tab.VLRIPI = txtVlrIPI.AsDecimal;
            PedItem.Tab.VLRSEGUR = txtVlrSeguro.AsDecimal;
            PedItem.Tab.VLRDESPFIN = txtVlrDespFin.AsDecimal;
            PedItem.Tab.VLRDESPACES = txtVlrDespAces.AsDecimal;
            PedItem.Tab.VLRSUBS = txtVlrSubs.AsDecimal;
            PedItem.Tab.VLRTOTSUBS = txtVlrSubs.AsDecimal;
            PedItem.Calculos();
            PedItem.Tab.PERCICMSCR = txtPercICMSCR.AsDecimal;
            PedItem.Tab.VLRICMSCR = PedItem.CalcVlrICMS();
            PedItem.Calculos();

            txtQtdeTotal.AsDecimal = PedItem.Tab.QTDETOTAL;
            txtTotal.AsDecimal = PedItem.TotalCaixa;
            txtPrecoCusto.AsDecimal = PedItem.Tab.PRECOCUSTO;
        }

        private void PesquisaProduto(string Cod)
        {
            if (Cod == "")
                Cod = Draberix.Solus.frmAdvancedQueryProd.Run(Global.Dados.db, false, this.Name, false, CodForn,
                    Global.Config.Key("TrazerTudo", false).ToBool(), true, new Draberix.Solus.Structs.stcTabPreco(), 0);
            if (Cod == "")
                return;

            bool ProdInserido = false;
            if (OnPesquisaProd != null)
                OnPesquisaProd(Cod, out ProdInserido);
            if (ProdInserido)
            {
                Msg.Warning("Produto já inserido");
                return;
            }

            string vTrib = Global.Dados.simplesNacional ? "P.CODTRIBSN" : "P.CODTRIB";
            DataSet DS = Global.Dados.db.AsDataset("SELECT P.CODPROD, P.CODBARRA, P.DESCRICAO, P.UNIDADE, P.UNDCOMPRA, P.QTDEMBAL, P.PRECOCUSTO, P.PRECOVEND, P.MARGBRUT, "
                + " P.PERCICMSCR, P.PERCPIS, P.PERCCOFINS, P.ISS, P.CODALIQ, A.PERCENTUAL, " + vTrib + " AS CODTRIB, T.PERCREDUC FROM CDPRODUTOS P "
                + " LEFT OUTER JOIN CDALIQUOTA A ON A.CODALIQ = P.CODALIQ LEFT OUTER JOIN CDTRIBUTACAO T ON T.CODTRIB = " + vTrib
                + " WHERE P.CODBARRA = @p0", "Table", Cod);
            if (DS.Tables[0].Rows.Count == 0)
            {
                Msg.Warning("Produto não encontrado");
                return;
            }
            txtCodBar.Text = ConvertValue.ToString("CODBARRA", DS);
            txtDescr.Text = ConvertValue.ToString("DESCRICAO", DS);
            txtQtdeEmbal.AsDecimal = ConvertValue.ToDecimal("QTDEMBAL", DS);
            txtPercICMSCR.AsDecimal = ConvertValue.ToDecimal("PERCICMSCR", DS);
            PedItem.Tab.CODPROD = ConvertValue.ToInt("CODPROD", DS);
            PedItem.Tab.UNIDADE = ConvertValue.ToString("UNIDADE", DS);
            PedItem.Tab.UNDCOMPRA = ConvertValue.ToString("UNDCOMPRA", DS);
            PedItem.Tab.CODTRIB = ConvertValue.ToInt("CODTRIB", DS);
            PedItem.Tab.CODALIQ = ConvertValue.ToInt("CODALIQ", DS);
            PedItem.Tab.ALIQICMS = ConvertValue.ToDecimal("PERCENTUAL", DS);
            PedItem.Tab.PERCREDUC = ConvertValue.ToDecimal("PERCREDUC", DS);
            PedItem.Tab.PERCPIS = ConvertValue.ToDecimal("PERCPIS", DS);
            PedItem.Tab.PERCOFINS = ConvertValue.ToDecimal("PERCCOFINS", DS);
            PedItem.Tab.ISS = ConvertValue.ToString("ISS", DS);
            PedItem.Tab.MARGBRUT = ConvertValue.ToDecimal("MARGBRUT", DS);
            PedItem.Tab.PRECOVENDA = ConvertValue.ToDecimal("PRECOVEND", DS);
            PedItem.Tab.ULTPRECOVEND = PedItem.Tab.PRECOVENDA;
            PedItem.Tab.ULTPRECOCUSTO = ConvertValue.ToDecimal("PRECOCUSTO", DS);
            PedItem.PercAliqICMS = PedItem.Tab.ALIQICMS;
            PedItem.PercReducao = PedItem.Tab.PERCREDUC;
            MostraCodProdForn();
            CalcItem();
            txtQtdeCaixa.Select();
        }

        private void MostraCodProdForn()
        {
            txtCodProdForn.Text = Global.Dados.db.SQL("SELECT CODPRODFORN FROM PRODFORN WHERE CODFORN = @p0 AND CODBARRA = @p1", CodForn, txtCodBar.Text).ToString();
        }

        private bool FaltaPreencher()
        {
            string vlMsgFalta = "";
            if (txtDescr.Text == "")
                vlMsgFalta += "- Produto \n";
            if (txtQtdeCaixa.AsDecimal == 0)
                vlMsgFalta += "- Qtde de Caixas \n";
            if (txtQtdeEmbal.AsDecimal == 0)
                vlMsgFalta += "- Qtde de Embalagens \n";
            if (txtVlrCaixa.AsDecimal == 0)
                vlMsgFalta += "- Valor da Caixa \n";
            if (vlMsgFalta != "")
                Msg.Warning("Falta Preencher : \n" + vlMsgFalta);
            return vlMsgFalta != "";
        }

        #endregion

        #region Eventos

        public override void ToConfirm()
        {
            if (!FaltaPreencher())
            {
                CalcItem();
                PedItem.Tab.CODBARRA = txtCodBar.Text;
                PedItem.Tab.DESCRICAO = txtDescr.Text;
                base.ToConfirm();
            }
        }

        /// <summary>
        /// Um item que já tem produto não troca de produto; Bloqueio deixa tudo só para leitura.
        /// </summary>
        private void frmPedCompraItem_Load(object sender, EventArgs e)
        {
            lblForn.Text = CodForn + " - " + DescForn;
            txtCodBar.Text = PedItem.Tab.CODBARRA;
            txtDescr.Text = PedItem.Tab.DESCRICAO;
            txtQtdeCaixa.AsDecimal = PedItem.Tab.QTDE;
            txtQtdeEmbal.AsDecimal = PedItem.Tab.QTDEEMBAL;
            txtVlrCaixa.AsDecimal = PedItem.Tab.VLRUNCAIXA;
            txtVlrDesc.AsDecimal = PedItem.Tab.VLRDESC;
            txtPercICMSCR.AsDecimal = PedItem.Tab.PERCICMSCR;
            txtVlrFrete.AsDecimal = PedItem.Tab.VLRFRETE;
            txtVlrIPI.AsDecimal = PedItem.Tab.VLRIPI;
            txtVlrSeguro.AsDecimal = PedItem.Tab.VLRSEGUR;
            txtVlrDespFin.AsDecimal = PedItem.Tab.VLRDESPFIN;
            txtVlrDespAces.AsDecimal = PedItem.Tab.VLRDESPACES;
            txtVlrSubs.AsDecimal = PedItem.Tab.VLRSUBS;
            PedItem.PercAliqICMS = PedItem.Tab.ALIQICMS;
            PedItem.PercReducao = PedItem.Tab.PERCREDUC;

            if (txtCodBar.Text != "")
            {
                txtCodBar.Enabled = false;
                btnPesquisa.Enabled = false;
                MostraCodProdForn();
            }
            if (Bloqueio)
            {
                foreach (Control c in new Control[] { txtQtdeCaixa, txtQtdeEmbal, txtVlrCaixa, txtVlrDesc, txtPercICMSCR, txtVlrFrete,
                    txtVlrIPI, txtVlrSeguro, txtVlrDespFin, txtVlrDespAces, txtVlrSubs, btnCodForn, btnConfirmar })
                    c.Enabled = false;
            }
            CalcItem();
            if (txtCodBar.Enabled)
                txtCodBar.Select();
            else
                txtQtdeCaixa.Select();
        }

        private void txtCodBar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Return)
                PesquisaProduto(txtCodBar.Text);
        }

        private void btnPesquisa_Click(object sender, EventArgs e)
        {
            PesquisaProduto("");
        }

        private void Valor_Leave(object sender, EventArgs e)
        {
            CalcItem();
        }

        /// <summary>
        /// Altera o código que o fornecedor dá ao produto.
        /// </summary>
        private void btnCodForn_Click(object sender, EventArgs e)
        {
            if (txtCodBar.Text == "")
                return;
            using (frmCodForn frm = new frmCodForn())
            {
                frm.CodFornecedor = CodForn;
                frm.CodBar = txtCodBar.Text;
                frm.CodProdForn = txtCodProdForn.Text;
                if (frm.Confirmed())
                    MostraCodProdForn();
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Rótulo e caixa de um campo; valores com casas decimais recalculam o item ao sair.
        /// </summary>
        private kcmTextBox Campo(Control pai, string rotulo, int x, int y, int largura, bool valor)
        {
            pai.Controls.Add(new Label { Text = rotulo, AutoSize = true, Location = new System.Drawing.Point(x, y + 3) });
            kcmTextBox txt = new kcmTextBox(this.components);
            txt.Location = new System.Drawing.Point(x + 105, y);
            txt.Size = new System.Drawing.Size(largura, 20);
            if (valor)
            {
                txt.AutoTypeValue = enmAutoTypeValue.Decimal;
                txt.TextAlign = HorizontalAlignment.Right;
                txt.Leave += new EventHandler(this.Valor_Leave);
            }
            pai.Controls.Add(txt);
            return txt;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            GroupBox gbQtde = new GroupBox { Text = "Quantidades", Location = new System.Drawing.Point(6, 112), Size = new System.Drawing.Size(250, 110) };
            GroupBox gbValores = new GroupBox { Text = "Valores (encargos por unidade)", Location = new System.Drawing.Point(262, 112), Size = new System.Drawing.Size(256, 280) };
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();

            this.lblForn = new Label { AutoSize = true, Location = new System.Drawing.Point(9, 10) };
            this.tbGeneral.Controls.Add(this.lblForn);
            this.txtCodBar = Campo(this.tbGeneral, "Código de Barras", 6, 32, 150, false);
            this.txtCodBar.AutoSelectNextControl = false;
            this.txtCodBar.KeyDown += new KeyEventHandler(this.txtCodBar_KeyDown);
            this.btnPesquisa = new Button { Text = "...", Location = new System.Drawing.Point(263, 30), Size = new System.Drawing.Size(25, 24) };
            this.btnPesquisa.Click += new EventHandler(this.btnPesquisa_Click);
            this.tbGeneral.Controls.Add(this.btnPesquisa);
            this.txtDescr = Campo(this.tbGeneral, "Descrição", 6, 58, 300, false);
            this.txtDescr.Enabled = false;
            this.txtCodProdForn = Campo(this.tbGeneral, "Cód. Fornecedor", 6, 84, 150, false);
            this.txtCodProdForn.Enabled = false;
            this.btnCodForn = new Button { Text = "Alterar Cód. Forn", Location = new System.Drawing.Point(263, 82), Size = new System.Drawing.Size(120, 24) };
            this.btnCodForn.Click += new EventHandler(this.btnCodForn_Click);
            this.tbGeneral.Controls.Add(this.btnCodForn);

            this.txtQtdeCaixa = Campo(gbQtde, "Qtde. (Caixa)", 8, 20, 130, true);
            this.txtQtdeEmbal = Campo(gbQtde, "Qtde. Embal.", 8, 46, 130, true);
            this.txtQtdeTotal = Campo(gbQtde, "Qtde. Total", 8, 72, 130, true);
            this.txtQtdeTotal.Enabled = false;

            this.txtVlrCaixa = Campo(gbValores, "Valor Caixa", 8, 20, 130, true);
            this.txtVlrDesc = Campo(gbValores, "Desconto", 8, 46, 130, true);
            this.txtPercICMSCR = Campo(gbValores, "% ICMS Crédito", 8, 72, 130, true);
            this.txtVlrFrete = Campo(gbValores, "Frete", 8, 98, 130, true);
            this.txtVlrIPI = Campo(gbValores, "IPI", 8, 124, 130, true);
            this.txtVlrSeguro = Campo(gbValores, "Seguro", 8, 150, 130, true);
            this.txtVlrDespFin = Campo(gbValores, "Desp. Financeira", 8, 176, 130, true);
            this.txtVlrDespAces = Campo(gbValores, "Desp. Acessórias", 8, 202, 130, true);
            this.txtVlrSubs = Campo(gbValores, "ICMS Subst.", 8, 228, 130, true);

            this.txtTotal = Campo(this.tbGeneral, "Total do Item", 14, 240, 130, true);
            this.txtTotal.Enabled = false;
            this.txtPrecoCusto = Campo(this.tbGeneral, "Preço de Custo", 14, 266, 130, true);
            this.txtPrecoCusto.Enabled = false;
            this.tbGeneral.Controls.Add(gbQtde);
            this.tbGeneral.Controls.Add(gbValores);
            this.tbGeneral.Text = "Item do Pedido";

            this.tcEdit.Location = new System.Drawing.Point(5, 3);
            this.tcEdit.Size = new System.Drawing.Size(530, 425);
            this.btnConfirmar.Location = new System.Drawing.Point(355, 432);
            this.btnCancelar.Location = new System.Drawing.Point(446, 432);

            this.ClientSize = new System.Drawing.Size(540, 462);
            this.Name = "frmPedCompraItem";
            this.Text = "Item do Pedido de Compra";
            this.Load += new EventHandler(this.frmPedCompraItem_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tbGeneral.PerformLayout();
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
