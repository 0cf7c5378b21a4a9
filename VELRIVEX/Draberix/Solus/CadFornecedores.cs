/*
 * Shows one CDFORNECEDOR record in a read-only form. Consultar checks that a nonzero code exists.
 * It then passes the code, a prompt text and a private form to TelaDadosConsult. When the form
 * loads, it fills one read-only text box per column, using ID as the key.
 */
using System;
using System.Windows.Forms;

using Draberix.Database;
using Draberix.Dialog;
using Draberix.Models;

namespace Draberix.Solus
{
    /// <summary>
    /// Cadastro de fornecedores visto pelas telas de compra.
    /// </summary>
    public static class CadFornecedores
    {
        /// <summary>
        /// Mostra o cadastro do fornecedor codForn sem permitir alterar.
        /// </summary>
        public static void Consultar(ref int codForn)
        {
            DatabaseConnection db = global::VELRIVEX.Global.Dados.db;
            // A code of 0 skips the existence check and goes on to TelaDadosConsult along with the
            // prompt text. An unknown nonzero code stops here with a warning.
            if (codForn != 0 && db.SQL("SELECT COUNT(*) FROM CDFORNECEDOR WHERE CODFORN = @p0", codForn).ToInt() == 0)
            {
                Msg.Warning("Fornecedor inexistente!");
                return;
            }
            using (frmFornecedor frm = new frmFornecedor(db))
                global::VELRIVEX.Global.TelaDadosConsult(ref codForn, "Primeiro informe o fornecedor para consultar", frm);
        }

        private class frmFornecedor : mdlBaseEdit
        {
            // Campo de CDFORNECEDOR e rótulo de cada caixa, na ordem da tela.
            private static readonly string[,] Campos = {
                { "CODFORN", "Código" }, { "RAZAOSOCIAL", "Razão Social" }, { "FANTASIA", "Fantasia" },
                { "CNPJ", "CNPJ" }, { "CPF", "CPF" }, { "RG", "RG" }, { "ENDERECO", "Endereço" }, { "NRCASA", "Número" },
                { "BAIRRO", "Bairro" }, { "CIDADE", "Cidade" }, { "ESTADO", "UF" }, { "CEP", "CEP" },
                { "Fone", "Fone" }, { "EmailCotacaoOnline", "E-mail" }, { "INATIVO", "Inativo" } };

            private DatabaseConnection db;

            public frmFornecedor(DatabaseConnection adb)
            {
                db = adb;
                this.InitializeComponent();
            }

            private void frmFornecedor_Load(object sender, EventArgs e)
            {
                // This runs one query per column. Each box is found by a Name that
                // InitializeComponent set to the same column name, so the Campos array alone
                // drives both the layout and the loading.
                for (int i = 0; i < Campos.GetLength(0); i++)
                    this.tbGeneral.Controls[Campos[i, 0]].Text = db.SQL("SELECT " + Campos[i, 0] + " FROM CDFORNECEDOR WHERE CODFORN = @p0", ID.ToInt()).ToString();
                // Nothing here is edited, so Cancel becomes Close, and the ampersand gives it
                // Alt+F as its mnemonic.
                this.btnCancelar.Text = "&Fechar";
            }

            /// <summary>
            /// The base constructor has already built tcEdit and the buttons, so this only adds a
            /// label and a box for each Campos row, 24 pixels apart. Row 0's box sits at y 8 and
            /// row 14's at y 344, ending at y 364 inside the 374-pixel page.
            /// </summary>
            private void InitializeComponent()
            {
                this.tbGeneral.SuspendLayout();
                this.tcEdit.SuspendLayout();
                this.SuspendLayout();
                for (int i = 0; i < Campos.GetLength(0); i++)
                {
                    Label lbl = new Label();
                    lbl.Location = new System.Drawing.Point(8, 11 + i * 24);
                    lbl.Size = new System.Drawing.Size(90, 16);
                    lbl.Text = Campos[i, 1];
                    TextBox txt = new TextBox();
                    txt.Name = Campos[i, 0];
                    txt.ReadOnly = true;
                    txt.Location = new System.Drawing.Point(100, 8 + i * 24);
                    txt.Size = new System.Drawing.Size(380, 20);
                    this.tbGeneral.Controls.Add(lbl);
                    this.tbGeneral.Controls.Add(txt);
                }
                this.tbGeneral.Size = new System.Drawing.Size(492, 374);
                this.tcEdit.Location = new System.Drawing.Point(2, 1);
                this.tcEdit.Size = new System.Drawing.Size(500, 400);
                this.btnCancelar.Location = new System.Drawing.Point(417, 404);
                this.btnConfirmar.Location = new System.Drawing.Point(323, 404);
                this.ClientSize = new System.Drawing.Size(505, 432);
                this.Name = "frmFornecedor";
                this.Text = "Cadastro do Fornecedor";
                this.Load += new System.EventHandler(this.frmFornecedor_Load);
                this.tbGeneral.ResumeLayout(false);
                this.tcEdit.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        }
    }
}
