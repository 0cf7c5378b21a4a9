/*
 * Adds a product through a small edit form built in code and returns its new CODPROD. Incluir
 * opens frmProduto and reads the form's ID only when Confirmed returns true. Inside the form, Load
 * fills the unit and tax-rate lists, and ToConfirm runs FaltaPreencher before it inserts. The
 * insert takes the next free code, writes one CDPRODUTOS row through SqlAssistant, and stores the
 * code in ID before handing over to the base confirmation.
 */
using System;
using System.Windows.Forms;

using Draberix.Controls;
using Draberix.Database;
using Draberix.Dialog;
using Draberix.Models;
using Draberix.Sql_Assistant;

namespace Draberix.Solus
{
    /// <summary>
    /// Cadastro rápido de produto, aberto pelas telas de compra quando o produto ainda não existe.
    /// </summary>
    public static class CadProdutos
    {
        /// <summary>
        /// Code recebe o CODPROD do produto incluído, ou 0 quando a inclusão é cancelada.
        /// </summary>
        public static void Incluir(out int Code)
        {
            // Code is set first, so a cancelled form still returns 0.
            Code = 0;
            using (frmProduto frm = new frmProduto(global::VELRIVEX.Global.Dados.db))
            {
                if (frm.Confirmed())
                    Code = frm.ID.ToInt();
            }
        }

        private class frmProduto : mdlBaseEdit
        {
            private DatabaseConnection db;
            private kcmTextBox txtCodBarra;
            private kcmTextBox txtDescricao;
            private ComboBox cbUnidade;
            private kcmTextBox txtUndCompra;
            private kcmTextBox txtQtdEmbal;
            private ComboBox cbAliquota;
            private kcmTextBox txtEstoMin;
            private kcmTextBox txtEstoIdeal;
            private kcmTextBox txtPrecoCusto;

            public frmProduto(DatabaseConnection adb)
            {
                db = adb;
                this.InitializeComponent();
            }

            /// <summary>
            /// Gathers every missing or invalid field into one warning rather than stopping at the
            /// first, and returns true when anything is missing.
            /// </summary>
            private bool FaltaPreencher()
            {
                string Falta = "";

                // The duplicate check counts rows with the trimmed barcode, the same text that is
                // later inserted.
                if (txtCodBarra.Text.Trim() == "")
                    Falta += "- Código de Barras \n";
                else if (db.SQL("SELECT COUNT(*) FROM CDPRODUTOS WHERE CODBARRA = @p0", txtCodBarra.Text.Trim()).ToInt() > 0)
                    Falta += "- Código de Barras (já cadastrado) \n";
                if (txtDescricao.Text.Trim() == "")
                    Falta += "- Descrição \n";
                if (cbUnidade.SelectedValue == null)
                    Falta += "- Unidade \n";
                // Zero or a negative amount, such as 0 or -1, counts as missing.
                if (txtQtdEmbal.AsDecimal <= 0)
                    Falta += "- Qtde na Embalagem \n";
                if (cbAliquota.SelectedValue == null)
                    Falta += "- Alíquota de ICMS \n";

                if (Falta != "")
                    Msg.Warning("Falta Preencher : \n" + Falta);

                return Falta != "";
            }

            public override void ToConfirm()
            {
                if (FaltaPreencher())
                    return;

                string Descricao = txtDescricao.Text.Trim();
                // The next code is the highest CODPROD plus one, read just before the insert; a
                // maximum of 41 gives 42.
                int CodProd = global::VELRIVEX.Global.Dados.dbu.GeneratorID("CDPRODUTOS", "CODPROD");
                SqlAssistant sa = new SqlAssistant(db, "CDPRODUTOS");
                // Produto incluído aqui já vale como sincronizado: IDSERVER igual ao código, como nos demais.
                sa.AddField("CODPROD", CodProd);
                sa.AddField("IDSERVER", CodProd);
                sa.AddField("CODBARRA", txtCodBarra.Text.Trim());
                sa.AddField("DESCRICAO", Descricao);
                sa.AddField("DESCRNF", Descricao);
                sa.AddField("UNIDADE", cbUnidade.SelectedValue.ToString());
                // A blank purchase unit falls back to the stock unit, so a blank field with "UN"
                // selected stores "UN".
                sa.AddField("UNDCOMPRA", txtUndCompra.Text.Trim() == "" ? cbUnidade.SelectedValue.ToString() : txtUndCompra.Text.Trim());
                sa.AddField("QTDEMBAL", txtQtdEmbal.AsDecimal);
                // The same rate goes to both columns; the null selection was already rejected by
                // FaltaPreencher.
                sa.AddField("CODALIQ", Convert.ToInt32(cbAliquota.SelectedValue));
                sa.AddField("CODALIQNF", Convert.ToInt32(cbAliquota.SelectedValue));
                sa.AddField("ESTOATU", 0m);
                sa.AddField("ESTOMIN", txtEstoMin.AsDecimal);
                sa.AddField("ESTOIDEAL", txtEstoIdeal.AsDecimal);
                sa.AddField("PRECOCUSTO", txtPrecoCusto.AsDecimal);
                sa.AddField("INATIVO", "N");
                // The Date type stores the server's date at midnight.
                sa.AddField("DTCADAST", enmTypeDateField.Date, db.DateTimeServer());

                // On failure the method returns before ID is set and before base.ToConfirm runs.
                if (!sa.Insert("CODPROD"))
                {
                    Msg.Error("Não foi possível incluir o produto.");
                    return;
                }
                // Incluir reads this value back through ID.ToInt.
                ID.CentralObject = CodProd;
                base.ToConfirm();
            }

            private void frmProduto_Load(object sender, EventArgs e)
            {
                // The unit list shows and returns the same UNIDADE column.
                cbUnidade.DisplayMember = cbUnidade.ValueMember = "UNIDADE";
                cbUnidade.DataSource = db.AsDataset("SELECT UNIDADE FROM CDUNIDADES ORDER BY UNIDADE").Tables[0];
                cbAliquota.DisplayMember = "DESCRCAD";
                cbAliquota.ValueMember = "CODALIQ";
                cbAliquota.DataSource = db.AsDataset("SELECT CODALIQ, DESCRCAD FROM CDALIQUOTA ORDER BY CODALIQ").Tables[0];
                txtCodBarra.Select();
            }

            /// <summary>
            /// Places the box 16 pixels below its label at (X, Y), and Rotular adds both to the
            /// general tab.
            /// </summary>
            private kcmTextBox Campo(string Rotulo, int X, int Y, int Largura, enmAutoTypeValue Tipo)
            {
                kcmTextBox txt = new kcmTextBox();
                txt.AutoTypeValue = Tipo;
                txt.Location = new System.Drawing.Point(X, Y + 16);
                txt.Size = new System.Drawing.Size(Largura, 20);
                Rotular(Rotulo, X, Y, txt);
                return txt;
            }

            private void Rotular(string Rotulo, int X, int Y, Control ctrl)
            {
                Label lbl = new Label();
                lbl.AutoSize = true;
                lbl.Location = new System.Drawing.Point(X, Y);
                lbl.Text = Rotulo;
                this.tbGeneral.Controls.Add(lbl);
                this.tbGeneral.Controls.Add(ctrl);
            }

            /// <summary>
            /// Controls are created in code here; Campo and Rotular add them to tbGeneral, which
            /// the base form supplies.
            /// </summary>
            private void InitializeComponent()
            {
                this.tbGeneral.SuspendLayout();
                this.tcEdit.SuspendLayout();
                this.SuspendLayout();
                this.txtCodBarra = Campo("Código de Barras", 10, 8, 160, enmAutoTypeValue.atvString);
                this.txtCodBarra.MaxLength = 20;
                this.txtDescricao = Campo("Descrição", 10, 48, 380, enmAutoTypeValue.atvString);
                this.cbUnidade = new ComboBox();
                this.cbUnidade.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbUnidade.Location = new System.Drawing.Point(10, 104);
                this.cbUnidade.Size = new System.Drawing.Size(80, 21);
                Rotular("Unidade", 10, 88, this.cbUnidade);
                this.txtUndCompra = Campo("Und. Compra", 110, 88, 80, enmAutoTypeValue.atvString);
                this.txtQtdEmbal = Campo("Qtde na Embalagem", 210, 88, 100, enmAutoTypeValue.Decimal);
                this.cbAliquota = new ComboBox();
                this.cbAliquota.DropDownStyle = ComboBoxStyle.DropDownList;
                this.cbAliquota.Location = new System.Drawing.Point(10, 144);
                this.cbAliquota.Size = new System.Drawing.Size(180, 21);
                Rotular("Alíquota de ICMS", 10, 128, this.cbAliquota);
                this.txtEstoMin = Campo("Estoque Mínimo", 10, 168, 100, enmAutoTypeValue.Decimal);
                this.txtEstoIdeal = Campo("Estoque Ideal", 130, 168, 100, enmAutoTypeValue.Decimal);
                this.txtPrecoCusto = Campo("Preço de Custo", 250, 168, 100, enmAutoTypeValue.Decimal);
                this.tbGeneral.Size = new System.Drawing.Size(400, 220);
                this.tcEdit.Location = new System.Drawing.Point(2, 1);
                this.tcEdit.Size = new System.Drawing.Size(408, 246);
                this.btnCancelar.Location = new System.Drawing.Point(320, 250);
                this.btnConfirmar.Location = new System.Drawing.Point(226, 250);
                this.AcceptButton = this.btnConfirmar;
                this.ClientSize = new System.Drawing.Size(413, 278);
                this.Name = "frmProduto";
                this.Text = "Incluir Produto";
                this.Load += new System.EventHandler(this.frmProduto_Load);
                this.tbGeneral.ResumeLayout(false);
                this.tcEdit.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        }
    }
}
