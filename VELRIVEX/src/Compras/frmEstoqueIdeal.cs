/*
 * Loads active products into a grid where only ESTOIDEAL is editable, then writes back the changed
 * values. CodForn must be set before the form loads, because the Load handler builds the query
 * from it. With 0 it lists every active product; otherwise it lists only products linked to that
 * supplier through PRODFORN or through its purchase orders. ToConfirm walks the DataTable's row
 * states, sends one UPDATE per modified row and stops at the first failure without reaching the
 * base confirm.
 */
using System;
using System.Data;
using System.Windows.Forms;

using Draberix.Class;
using Draberix.Dialog;
using Draberix.Models;

namespace VELRIVEX.Compras
{
    /// <summary>
    /// Revisão do estoque ideal dos produtos de um fornecedor (os que têm código no fornecedor ou já
    /// vieram em pedidos dele); sem fornecedor, de todos os produtos ativos. Só o estoque ideal é
    /// editável; Confirmar grava os que mudaram.
    /// </summary>
    public class frmEstoqueIdeal : mdlBaseEdit
    {
        /// <summary>
        /// 0 means no supplier filter.
        /// </summary>
        private int _CodForn = 0;
        public int CodForn
        {
            get { return _CodForn; }
            set { _CodForn = value; }
        }

        private DataTable Produtos;
        private DataGridView gridProdutos;

        public frmEstoqueIdeal()
        {
            this.InitializeComponent();
        }

        private void CarregaProdutos()
        {
            string Sql = " SELECT P.CODBARRA, P.DESCRICAO, P.UNDCOMPRA, P.QTDEMBAL, P.ESTOATU, P.ESTOMIN, P.ESTOIDEAL "
                       + " FROM CDPRODUTOS P WHERE P.INATIVO <> 'S' ";
            // The same @p0 appears in both branches of the UNION. The supplier code is passed even
            // when it is 0 and the parameter goes unused.
            if (CodForn != 0)
                Sql += " AND P.CODBARRA IN (SELECT PF.CODBARRA FROM PRODFORN PF WHERE PF.CODFORN = @p0"
                     + " UNION SELECT PCI.CODBARRA FROM CDPEDCOMPRAITEM PCI INNER JOIN CDPEDCOMPRA PC ON (PC.CODPEDCOMPRA = PCI.CODPEDCOMPRA) "
                     + " WHERE PC.CODFORN = @p0) ";
            Produtos = Global.Dados.db.AsDataset(Sql + " ORDER BY P.DESCRICAO", "Table", CodForn).Tables[0];

            gridProdutos.DataSource = Produtos;
            foreach (DataGridViewColumn col in gridProdutos.Columns)
                col.ReadOnly = col.Name != "ESTOIDEAL";
            gridProdutos.Columns["DESCRICAO"].Width = 260;
        }

        public override void ToConfirm()
        {
            // EndEdit commits the cell being edited, so its value reaches the DataTable before the
            // row states are read.
            gridProdutos.EndEdit();
            foreach (DataRow row in Produtos.Rows)
            {
                // Unchanged rows are skipped, so a confirm with no edits sends no UPDATE at all.
                if (row.RowState != DataRowState.Modified)
                    continue;
                if (!Global.Dados.db.ToModify("UPDATE CDPRODUTOS SET ESTOIDEAL = @p0 WHERE CODBARRA = @p1",
                    ConvertValue.ToDecimal(row["ESTOIDEAL"]), ConvertValue.ToString(row["CODBARRA"])))
                {
                    Msg.Error("Não foi possível gravar o estoque ideal de " + ConvertValue.ToString(row["DESCRICAO"]));
                    // Rows updated before the failing one stay written.
                    return;
                }
            }
            base.ToConfirm();
        }

        private void frmEstoqueIdeal_Load(object sender, EventArgs e)
        {
            CarregaProdutos();
        }

        private void InitializeComponent()
        {
            this.gridProdutos = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutos)).BeginInit();
            this.tbGeneral.SuspendLayout();
            this.tcEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbGeneral
            // 
            this.tbGeneral.Controls.Add(this.gridProdutos);
            this.tbGeneral.Size = new System.Drawing.Size(692, 348);
            // 
            // tcEdit
            // 
            this.tcEdit.Location = new System.Drawing.Point(2, 1);
            this.tcEdit.Size = new System.Drawing.Size(700, 374);
            // 
            // btnCancelar
            // 
            this.btnCancelar.Location = new System.Drawing.Point(612, 378);
            // 
            // btnConfirmar
            // 
            this.btnConfirmar.Location = new System.Drawing.Point(518, 378);
            // 
            // gridProdutos
            // 
            this.gridProdutos.AllowUserToAddRows = false;
            this.gridProdutos.AllowUserToDeleteRows = false;
            this.gridProdutos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridProdutos.Name = "gridProdutos";
            // 
            // frmEstoqueIdeal
            // 
            this.ClientSize = new System.Drawing.Size(705, 406);
            this.Name = "frmEstoqueIdeal";
            this.Text = "Estoque Ideal";
            this.Load += new System.EventHandler(this.frmEstoqueIdeal_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridProdutos)).EndInit();
            this.tbGeneral.ResumeLayout(false);
            this.tcEdit.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
