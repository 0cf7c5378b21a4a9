/*
 * Modal lookup window. The columns registered with AddColumn define both the grid layout and the
 * list of searchable fields. OnLoad runs Sql combined with AdditionalFilter once, and every change
 * to the search text passes the loaded table to Grade.Pesquisa. Confirming stores the current
 * row's first column, not a named key, in ID and closes with OK, so the query must select the
 * identifier first. F3 confirms, F4 or Esc cancel, F7 searches, and Enter searches from the text
 * box but confirms elsewhere.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Database;

namespace Draberix.Forms
{
    /// <summary>
    /// Pesquisa sobre um SQL (com AdditionalFilter): o usuário filtra por uma coluna, escolhe uma linha
    /// e Confirmed() devolve true com o valor da primeira coluna em ID.
    /// </summary>
    public class AdvancedQuery : Form
    {
        private DatabaseConnection db;
        /// <summary>
        /// The combo index chosen by the user is used as an index into this list, so both must keep
        /// the same order.
        /// </summary>
        private List<Grade.Coluna> colunas = new List<Grade.Coluna>();
        protected DataGrid GridDados;
        private ComboBox cbCampo;
        private TextBox txtPesquisa;
        protected Button btnConfirmar;
        private Button btnCancelar;

        public AdvancedQuery(DatabaseConnection db, string formName, string queryName)
        {
            this.db = db;
            Name = queryName;
            Text = "Pesquisa - " + formName;
            InitializeComponent();
        }

        public string Sql { get; set; }

        public string AdditionalFilter { get; set; }

        public ConvertValue ID { get; set; }

        public void AddColumn(string caption, string field, int width)
        {
            AddColumn(caption, field, width, HorizontalAlignment.Left);
        }

        public void AddColumn(string caption, string field, int width, HorizontalAlignment alignment)
        {
            colunas.Add(new Grade.Coluna { Titulo = caption, Campo = field, Largura = width, Alinhamento = alignment });
        }

        public bool Confirmed()
        {
            // ID is assigned only on confirmation, so after a cancel it keeps whatever it held
            // before.
            return ShowDialog() == DialogResult.OK;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (Grade.Coluna c in colunas)
                cbCampo.Items.Add(c.Titulo);
            if (cbCampo.Items.Count > 0)
                cbCampo.SelectedIndex = 0;
            // Columns must be added before the form loads. Rows are read only here, so changing
            // Sql or AdditionalFilter while the window is open has no effect.
            Grade.Configura(GridDados, db.AsDataset(Grade.MontaSql(Sql, AdditionalFilter)).Tables[0], colunas);
            txtPesquisa.Select();
        }

        protected virtual void Confirma()
        {
            DataRowView linha = Grade.LinhaAtual(GridDados);
            // A null row leaves the dialog open and ID untouched.
            if (linha == null)
                return;
            ID = new ConvertValue(linha[0]);
            DialogResult = DialogResult.OK;
        }

        private void Pesquisa()
        {
            if (cbCampo.SelectedIndex >= 0)
                Grade.Pesquisa(GridDados.DataSource as DataTable, colunas[cbCampo.SelectedIndex].Campo, txtPesquisa.Text);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F3:
                    Confirma();
                    return true;
                case Keys.F4:
                case Keys.Escape:
                    DialogResult = DialogResult.Cancel;
                    return true;
                case Keys.F7:
                    Pesquisa();
                    return true;
                case Keys.Down:
                    // Down moves from the search box into the grid; anywhere else the key keeps
                    // its normal effect.
                    if (txtPesquisa.Focused)
                    {
                        GridDados.Focus();
                        return true;
                    }
                    break;
                case Keys.Return:
                    if (txtPesquisa.Focused)
                        Pesquisa();
                    else
                        Confirma();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.cbCampo = new ComboBox();
            this.txtPesquisa = new TextBox();
            this.GridDados = new GradeDados();
            this.btnConfirmar = new Button();
            this.btnCancelar = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).BeginInit();
            this.SuspendLayout();
            this.cbCampo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCampo.Location = new System.Drawing.Point(6, 8);
            this.cbCampo.Size = new System.Drawing.Size(150, 21);
            this.cbCampo.TabIndex = 1;
            this.txtPesquisa.Location = new System.Drawing.Point(162, 8);
            this.txtPesquisa.Size = new System.Drawing.Size(300, 20);
            this.txtPesquisa.TabIndex = 0;
            this.txtPesquisa.TextChanged += (s, e) => Pesquisa();
            this.GridDados.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GridDados.CaptionVisible = false;
            this.GridDados.Location = new System.Drawing.Point(6, 36);
            this.GridDados.ReadOnly = true;
            this.GridDados.Size = new System.Drawing.Size(608, 300);
            this.GridDados.TabIndex = 2;
            this.GridDados.DoubleClick += (s, e) => Confirma();
            this.btnConfirmar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnConfirmar.Location = new System.Drawing.Point(438, 342);
            this.btnConfirmar.Size = new System.Drawing.Size(85, 23);
            this.btnConfirmar.TabIndex = 3;
            this.btnConfirmar.Text = "Confirmar F3";
            this.btnConfirmar.Click += (s, e) => Confirma();
            this.btnCancelar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnCancelar.DialogResult = DialogResult.Cancel;
            this.btnCancelar.Location = new System.Drawing.Point(529, 342);
            this.btnCancelar.Size = new System.Drawing.Size(85, 23);
            this.btnCancelar.TabIndex = 4;
            this.btnCancelar.Text = "Cancelar F4";
            this.ClientSize = new System.Drawing.Size(620, 371);
            this.Controls.Add(this.cbCampo);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.GridDados);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.btnCancelar);
            this.CancelButton = this.btnCancelar;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
