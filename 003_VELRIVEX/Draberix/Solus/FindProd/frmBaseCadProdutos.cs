using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using Draberix.Database;
using Draberix.Forms;

namespace Draberix.Solus.FindProd
{
    /// <summary>
    /// Pesquisa de produtos ativos pela descrição ou pelo código de barras. No modo estatística
    /// (ConfiguraModoEstatistica) o produto escolhido abre frmEstatisticas e a pesquisa continua aberta;
    /// fora dele, escolher fecha com OK.
    /// </summary>
    public class frmBaseCadProdutos : Form
    {
        private DatabaseConnection db;
        private DatabaseUtils dbu;
        private bool ModoEstatistica;
        private List<Grade.Coluna> colunas = new List<Grade.Coluna>();
        private ComboBox cbCampo;
        private TextBox txtPesquisa;
        private DataGrid GridDados;
        private Button btnConfirmar;
        private Button btnSair;

        public frmBaseCadProdutos(DatabaseConnection adb, DatabaseUtils adbu)
        {
            db = adb;
            dbu = adbu;
            InitializeComponent();
        }

        /// <summary>
        /// Tipo de estoque (IDCDTIPOESTOQUE) que a estatística usa; 0 lê o estoque de CDPRODUTOS.
        /// </summary>
        public int MultiEstoque { get; set; }

        public void ConfiguraModoEstatistica()
        {
            ModoEstatistica = true;
            Text = "Estatística por Produto";
            btnConfirmar.Text = "Estatística F6";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            colunas.Add(new Grade.Coluna { Titulo = "Descrição", Campo = "DESCRICAO", Largura = 300 });
            colunas.Add(new Grade.Coluna { Titulo = "Cód. Barra", Campo = "CODBARRA", Largura = 110 });
            colunas.Add(new Grade.Coluna { Titulo = "Unidade", Campo = "UNIDADE", Largura = 60 });
            colunas.Add(new Grade.Coluna { Titulo = "Preço Custo", Campo = "PRECOCUSTO", Largura = 80, Alinhamento = HorizontalAlignment.Right });
            colunas.Add(new Grade.Coluna { Titulo = "Preço Venda", Campo = "PRECOVEND", Largura = 80, Alinhamento = HorizontalAlignment.Right });
            foreach (Grade.Coluna c in colunas)
                cbCampo.Items.Add(c.Titulo);
            cbCampo.SelectedIndex = 0;
            Grade.Configura(GridDados, db.AsDataset("SELECT DESCRICAO, CODBARRA, UNIDADE, PRECOCUSTO, PRECOVEND FROM CDPRODUTOS WHERE INATIVO = 'N' ORDER BY DESCRICAO").Tables[0], colunas);
            txtPesquisa.Select();
        }

        private void Pesquisa()
        {
            if (cbCampo.SelectedIndex >= 0)
                Grade.Pesquisa(GridDados.DataSource as DataTable, colunas[cbCampo.SelectedIndex].Campo, txtPesquisa.Text);
        }

        private void Escolhe()
        {
            DataRowView linha = Grade.LinhaAtual(GridDados);
            if (linha == null)
                return;
            if (!ModoEstatistica)
            {
                DialogResult = DialogResult.OK;
                return;
            }
            using (frmEstatisticas frm = new frmEstatisticas(db, dbu, linha["CODBARRA"].ToString(), MultiEstoque))
                frm.ShowDialog();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F6:
                    Escolhe();
                    return true;
                case Keys.F4:
                case Keys.Escape:
                    Close();
                    return true;
                case Keys.Down:
                    if (txtPesquisa.Focused)
                    {
                        GridDados.Focus();
                        return true;
                    }
                    break;
                case Keys.Return:
                    if (txtPesquisa.Focused || cbCampo.Focused)
                        GridDados.Focus();
                    else
                        Escolhe();
                    return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.cbCampo = new ComboBox();
            this.txtPesquisa = new TextBox();
            this.GridDados = new DataGrid();
            this.btnConfirmar = new Button();
            this.btnSair = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).BeginInit();
            this.SuspendLayout();
            this.cbCampo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCampo.Location = new System.Drawing.Point(6, 8);
            this.cbCampo.Size = new System.Drawing.Size(150, 21);
            this.cbCampo.TabIndex = 1;
            this.cbCampo.SelectedIndexChanged += (s, e) => Pesquisa();
            this.txtPesquisa.Location = new System.Drawing.Point(162, 8);
            this.txtPesquisa.Size = new System.Drawing.Size(300, 20);
            this.txtPesquisa.TabIndex = 0;
            this.txtPesquisa.TextChanged += (s, e) => Pesquisa();
            this.GridDados.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.GridDados.CaptionVisible = false;
            this.GridDados.Location = new System.Drawing.Point(6, 36);
            this.GridDados.ReadOnly = true;
            this.GridDados.Size = new System.Drawing.Size(668, 340);
            this.GridDados.TabIndex = 2;
            this.GridDados.DoubleClick += (s, e) => Escolhe();
            this.btnConfirmar.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnConfirmar.Location = new System.Drawing.Point(484, 382);
            this.btnConfirmar.Size = new System.Drawing.Size(95, 23);
            this.btnConfirmar.TabIndex = 3;
            this.btnConfirmar.Text = "Confirmar F6";
            this.btnConfirmar.Click += (s, e) => Escolhe();
            this.btnSair.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.btnSair.Location = new System.Drawing.Point(585, 382);
            this.btnSair.Size = new System.Drawing.Size(89, 23);
            this.btnSair.TabIndex = 4;
            this.btnSair.Text = "Sair Esc";
            this.btnSair.Click += (s, e) => Close();
            this.ClientSize = new System.Drawing.Size(680, 411);
            this.Controls.Add(this.cbCampo);
            this.Controls.Add(this.txtPesquisa);
            this.Controls.Add(this.GridDados);
            this.Controls.Add(this.btnConfirmar);
            this.Controls.Add(this.btnSair);
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Pesquisa de Produtos";
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
