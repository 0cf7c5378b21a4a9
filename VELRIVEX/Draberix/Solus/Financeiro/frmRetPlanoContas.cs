/*
 * Provides a modal picker that lists chart-of-accounts rows. The constructor builds the list and
 * the buttons in code and loads the accounts at once. After ShowDialog returns, the caller reads
 * the chosen IDPLANOCONTAS from RetIdPlanoContas. OK and Cancel close through their DialogResult
 * values, and Enter, Escape and double-click map onto them.
 */
using System.Data;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Solus.Financeiro.DO;

namespace Draberix.Solus.Financeiro.UI
{
    /// <summary>
    /// Escolha de uma conta do plano de contas que gera movimento: as de débito para contas a pagar.
    /// </summary>
    public class frmRetPlanoContas : Form
    {
        private ListView lstContas = new ListView();
        private Button btnOk = new Button();
        private Button btnCancelar = new Button();

        public frmRetPlanoContas(TipoTransEnum tipo)
        {
            Text = "Plano de Contas";
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(420, 320);
            lstContas.SetBounds(8, 8, 404, 270);
            lstContas.View = View.Details;
            lstContas.FullRowSelect = true;
            lstContas.MultiSelect = false;
            // The preselected row stays highlighted even before the list gets focus.
            lstContas.HideSelection = false;
            lstContas.Columns.Add("Código", 100);
            lstContas.Columns.Add("Descrição", 280);
            // A double-click goes through PerformClick, so it closes with OK exactly like the
            // button does.
            lstContas.DoubleClick += (s, e) => btnOk.PerformClick();
            btnOk.SetBounds(256, 286, 75, 26);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;
            btnCancelar.SetBounds(337, 286, 75, 26);
            btnCancelar.Text = "Cancelar";
            btnCancelar.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { lstContas, btnOk, btnCancelar });
            AcceptButton = btnOk;
            CancelButton = btnCancelar;

            // Only rows with GERA_MOVTO = 'S' are listed. Pagar selects TIPO_DC 'D', and any other
            // tipo gets 'C'.
            DataSet ds = VELRIVEX.Global.Dados.db.AsDataset("SELECT IDPLANOCONTAS, CODPLANOCONTAS, DESCRICAO FROM PLANO_CONTAS"
                + " WHERE GERA_MOVTO = 'S' AND TIPO_DC = @p0 ORDER BY CODPLANOCONTAS", "Table", tipo == TipoTransEnum.Pagar ? "D" : "C");
            for (int i = 0; i < ds.Tables[0].Rows.Count; i++)
            {
                ListViewItem item = lstContas.Items.Add(ConvertValue.ToString("CODPLANOCONTAS", i, ds));
                item.SubItems.Add(ConvertValue.ToString("DESCRICAO", i, ds));
                // Tag keeps the internal id while the visible column shows CODPLANOCONTAS.
                // RetIdPlanoContas unboxes it as an int.
                item.Tag = ConvertValue.ToInt("IDPLANOCONTAS", i, ds);
            }
            // With this preselection, pressing OK right away returns the first account. An empty
            // list leaves nothing selected, and the result is 0.
            if (lstContas.Items.Count > 0)
                lstContas.Items[0].Selected = true;
        }

        /// <summary>
        /// IDPLANOCONTAS da conta selecionada, 0 quando nenhuma.
        /// </summary>
        public int RetIdPlanoContas()
        {
            return lstContas.SelectedItems.Count > 0 ? (int)lstContas.SelectedItems[0].Tag : 0;
        }
    }
}
