/*
 * Provides a read-only statistics dialog for one product, identified by barcode and built on
 * mdlBaseEdit. On Load it fills two labels from CDPRODUTOS, or from CDESTOQUE for the stock figure
 * when a stock type is given. It then fills a grouped list of purchase orders and quotations
 * containing the product and hides Confirm, so the form can only be closed. Every query runs at
 * Load, so the figures reflect the moment the dialog opens.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Draberix.Class;
using Draberix.Controls;
using Draberix.Database;
using Draberix.Models;

namespace Draberix.Solus
{
    /// <summary>
    /// Estatística de um produto: estoque atual, mínimo e ideal, e o histórico de pedidos de compra e
    /// de cotações em que ele aparece. Só consulta; Confirmar fica oculto.
    /// </summary>
    public class frmEstatisticas : mdlBaseEdit
    {
        private DatabaseConnection db;
        private string CodBarra;
        private int IdCdTipoEstoque;

        private Label lblProduto;
        private Label lblEstoque;
        private kcmListview listHistorico;

        /// <summary>
        /// The barcode and stock type are only stored here; nothing is read from the database until
        /// Load.
        /// </summary>
        public frmEstatisticas(DatabaseConnection adb, DatabaseUtils adbu, string aCodBarra, int aIdCdTipoEstoque)
        {
            db = adb;
            CodBarra = aCodBarra;
            IdCdTipoEstoque = aIdCdTipoEstoque;
            this.InitializeComponent();
        }

        /// <summary>
        /// Com um tipo de estoque (&gt; 0) o estoque atual vem de CDESTOQUE; sem ele, de CDPRODUTOS.
        /// </summary>
        private void CarregaProduto()
        {
            DataSet ds = db.AsDataset("SELECT DESCRICAO, UNIDADE, ESTOATU, ESTOMIN, ESTOIDEAL, PRECOCUSTO FROM CDPRODUTOS WHERE CODBARRA = @p0", "Table", CodBarra);
            // An unknown barcode leaves the stock label empty and returns early. Load still loads
            // the history afterwards.
            if (ds.Tables.Count == 0 || ds.Tables[0].Rows.Count == 0)
            {
                lblProduto.Text = CodBarra + " - produto não cadastrado";
                return;
            }

            decimal EstoAtu = ConvertValue.ToDecimal("ESTOATU", ds);
            // With a stock type, that type's QTDE replaces ESTOATU. For example, type 2 with QTDE
            // 15 shows 15 even when ESTOATU is 40. Minimum, ideal and cost always come from
            // CDPRODUTOS.
            if (IdCdTipoEstoque > 0)
                EstoAtu = db.SQL("SELECT QTDE FROM CDESTOQUE WHERE IDCDTIPOESTOQUE = @p0 AND CODBARRA = @p1", IdCdTipoEstoque, CodBarra).ToDecimal();

            lblProduto.Text = CodBarra + " - " + ConvertValue.ToString("DESCRICAO", ds) + " (" + ConvertValue.ToString("UNIDADE", ds) + ")";
            // N2 gives two decimals in the current culture, so 1234.5 shows as 1,234.50 or
            // 1.234,50 depending on the culture.
            lblEstoque.Text = "Estoque atual: " + EstoAtu.ToString("N2")
                + "     Mínimo: " + ConvertValue.ToDecimal("ESTOMIN", ds).ToString("N2")
                + "     Ideal: " + ConvertValue.ToDecimal("ESTOIDEAL", ds).ToString("N2")
                + "     Preço de custo: " + ConvertValue.ToDecimal("PRECOCUSTO", ds).ToString("N2");
        }

        /// <summary>
        /// Pedidos mostram o preço por embalagem do pedido; cotações mostram o preço de cada
        /// fornecedor que respondeu (vazio enquanto ninguém respondeu).
        /// </summary>
        private void CarregaHistorico()
        {
            // The inner joins keep only orders whose supplier exists in CDFORNECEDOR, listed
            // newest first.
            DataSet dsPed = db.AsDataset(" SELECT PC.CODPEDCOMPRA AS CODIGO, PC.DTEMISSAO AS DATA, F.RAZAOSOCIAL AS FORNECEDOR, "
                                        + " PCI.QTDETOTAL AS QTDE, PCI.VLRUNEMBAL AS VALOR, PC.STATUS AS STATUS "
                                        + " FROM CDPEDCOMPRA PC "
                                        + " INNER JOIN CDPEDCOMPRAITEM PCI ON (PC.CODPEDCOMPRA = PCI.CODPEDCOMPRA) "
                                        + " INNER JOIN CDFORNECEDOR F ON (PC.CODFORN = F.CODFORN) "
                                        + " WHERE PCI.CODBARRA = @p0"
                                        + " ORDER BY PC.DTEMISSAO DESC", "Table", CodBarra);

            // The left joins keep quotations no supplier has answered; they appear once, with
            // FORNECEDOR and VALOR null. A quotation answered by three suppliers gives three rows.
            // A supplier that didn't price this barcode still gives a row, with VALOR empty.
            DataSet dsCot = db.AsDataset(" SELECT C.CODCOTACAO AS CODIGO, C.DTCOTACAO AS DATA, F.RAZAOSOCIAL AS FORNECEDOR, "
                                        + " CI.QTDETOTAL AS QTDE, CFI.VLRUNEMBAL AS VALOR, C.STATUS AS STATUS "
                                        + " FROM CDCOTACAO C "
                                        + " INNER JOIN CDCOTACAOITEM CI ON (C.CODCOTACAO = CI.CODCOTACAO) "
                                        + " LEFT OUTER JOIN CDCOTFORN CF ON (CF.CODCOTACAO = C.CODCOTACAO) "
                                        + " LEFT OUTER JOIN CDCOTFORNITEM CFI ON (CFI.IDCOTFORN = CF.IDCOTFORN AND CFI.CODBARRA = CI.CODBARRA) "
                                        + " LEFT OUTER JOIN CDFORNECEDOR F ON (CF.CODFORN = F.CODFORN) "
                                        + " WHERE CI.CODBARRA = @p0"
                                        + " ORDER BY C.DTCOTACAO DESC", "Table", CodBarra);

            listHistorico.Clear();
            // Columns bind by the aliases both queries share, so one column set serves orders and
            // quotations alike.
            listHistorico.AddColumn("Código", "CODIGO", 60);
            listHistorico.AddColumn("Data", "DATA", 80, "dd/MM/yyyy");
            listHistorico.AddColumn("Fornecedor", "FORNECEDOR", 250);
            listHistorico.AddColumn("Qtde Total", "QTDE", 80, "N2");
            listHistorico.AddColumn("R$ Embalagem", "VALOR", 90, "N2");
            listHistorico.AddColumn("Status", "STATUS", 50);

            // AddItems names its target group with the same text given to AddGroups here.
            listHistorico.AddGroups(new string[] { "Pedidos de Compra", "Cotações" });
            listHistorico.AddItems(dsPed, "Pedidos de Compra");
            listHistorico.AddItems(dsCot, "Cotações");
        }

        private void frmEstatisticas_Load(object sender, EventArgs e)
        {
            CarregaProduto();
            CarregaHistorico();

            // Hiding Confirm also disables F3, because mdlBaseEdit's ProcessCmdKey only confirms
            // while the button is visible. F4 and Fechar still close with Cancel.
            this.btnConfirmar.Visible = false;
            this.btnCancelar.Text = "&Fechar";
        }

        /// <summary>
        /// The base constructor has already built tcEdit, tbGeneral and the buttons. This method
        /// only moves them and adds the two labels and the history list.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProduto = new System.Windows.Forms.Label();
            this.lblEstoque = new System.Windows.Forms.Label();
            this.listHistorico = new Draberix.Controls.kcmListview();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.listHistorico);
            this.tbGeneral.Controls.Add(this.lblEstoque);
            this.tbGeneral.Controls.Add(this.lblProduto);
            this.tbGeneral.Size = new System.Drawing.Size(652, 318);
            // 
            // tcEdit
            // 
            this.tcEdit.Location = new System.Drawing.Point(2, 1);
            this.tcEdit.Size = new System.Drawing.Size(660, 344);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(572, 348);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(478, 348);
            // 
            // lblProduto
            // 
            this.lblProduto.AutoSize = true;
            this.lblProduto.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblProduto.Location = new System.Drawing.Point(6, 8);
            this.lblProduto.Name = "lblProduto";
            // 
            // lblEstoque
            // 
            this.lblEstoque.AutoSize = true;
            this.lblEstoque.Location = new System.Drawing.Point(6, 28);
            this.lblEstoque.Name = "lblEstoque";
            // 
            // listHistorico
            // 
            this.listHistorico.FullRowSelect = true;
            this.listHistorico.ItemAlternateBackColor = System.Drawing.Color.FromArgb(232, 232, 232);
            this.listHistorico.ItemBackColor = System.Drawing.Color.FromArgb(190, 205, 213);
            this.listHistorico.Location = new System.Drawing.Point(3, 50);
            this.listHistorico.Name = "listHistorico";
            this.listHistorico.Size = new System.Drawing.Size(646, 265);
            this.listHistorico.UseCompatibleStateImageBehavior = false;
            // 
            // frmEstatisticas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(665, 374);
            this.Name = "frmEstatisticas";
            this.Text = "Estatística do Produto";
            this.Load += new System.EventHandler(this.frmEstatisticas_Load);
            this.tbGeneral.ResumeLayout(false);
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
