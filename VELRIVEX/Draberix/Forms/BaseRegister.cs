/*
 * Register browser. OnLoad fills the search-field combo from Colunas, marks the form as loaded and
 * runs Atualiza, which reads SQL plus AdditionalFilter, binds the result through Grade.Configura,
 * reapplies the search text and repositions on a code. Insert, update and print are delegated to
 * events that receive the record code by out or ref. After an insert or update the grid is reread
 * and placed on the code the handler returned. The print button shows only when OnToPrint has a
 * handler at load time.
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
    /// Janela de cadastro: a grade (GridDados) com as linhas do SQL, uma pesquisa por coluna, um painel
    /// para filtros próprios (pnFiltroAdicional, que escreve AdditionalFilter) e os botões Incluir F2,
    /// Alterar F6, Imprimir, Pesquisar F7 e Sair Esc, que chamam os eventos do cadastro.
    /// </summary>
    public class BaseRegister : Form
    {
        protected DataGrid GridDados;
        protected Panel pnBotoes;
        protected Panel pnFiltroAdicional;
        private Panel pnPesquisa;
        private ComboBox cbCampo;
        private TextBox txtPesquisa;
        private Button btnPesquisar;
        private Button btnIncluir;
        private Button btnAlterar;
        private Button btnImprimir;
        private Button btnSair;

        private DatabaseConnection db;
        private string _AdditionalFilter = "";
        /// <summary>
        /// Guards AdditionalFilter: before OnLoad, assigning it only stores the text, because the
        /// combo and grid are not filled yet.
        /// </summary>
        private bool carregado;
        /// <summary>
        /// Internal and reassignable so that Configura can hand this same list to another window;
        /// both windows then share one list.
        /// </summary>
        internal List<Grade.Coluna> Colunas = new List<Grade.Coluna>();

        public event InsertEventHandler OnInsert;
        public event UpdateConsultEventHandler OnUpdate;
        public event UpdateConsultEventHandler OnToPrint;

        public BaseRegister()
        {
            InitializeComponent();
        }

        public BaseRegister(DatabaseConnection aDatabase)
            : this()
        {
            db = aDatabase;
        }

        public string SQL { get; set; }

        public string PrimaryKey { get; set; }

        /// <summary>
        /// Condição acrescentada ao SQL; mudá-la com a janela aberta relê as linhas.
        /// </summary>
        public string AdditionalFilter
        {
            get { return _AdditionalFilter; }
            set
            {
                _AdditionalFilter = value;
                if (carregado)
                    Atualiza(CodigoAtual());
            }
        }

        public void AddColumn(string caption, string field, int width)
        {
            Colunas.Add(new Grade.Coluna { Titulo = caption, Campo = field, Largura = width });
        }

        /// <summary>
        /// Passa o SQL, as colunas, o título e os eventos deste cadastro para a janela destino.
        /// </summary>
        internal void Configura(BaseRegister destino)
        {
            destino.db = db;
            destino.SQL = SQL;
            destino.PrimaryKey = PrimaryKey;
            destino.Text = Text;
            destino.Colunas = Colunas;
            // The current delegate lists are copied, so handlers added to either window afterwards
            // are not seen by the other.
            destino.OnInsert = OnInsert;
            destino.OnUpdate = OnUpdate;
            destino.OnToPrint = OnToPrint;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            btnImprimir.Visible = OnToPrint != null;
            foreach (Grade.Coluna c in Colunas)
                cbCampo.Items.Add(c.Titulo);
            if (cbCampo.Items.Count > 0)
                cbCampo.SelectedIndex = 0;
            carregado = true;
            // Code 0 means no repositioning, so the grid keeps the row the binding leaves current.
            Atualiza(0);
        }

        /// <summary>
        /// Relê as linhas, mantém a pesquisa digitada e posiciona na linha de código codigo.
        /// </summary>
        private void Atualiza(int codigo)
        {
            DataTable tabela = db.AsDataset(Grade.MontaSql(SQL, AdditionalFilter)).Tables[0];
            Grade.Configura(GridDados, tabela, Colunas);
            Pesquisa();
            // The search scans the table's DefaultView, so the index found follows the view's
            // current order and filter. PrimaryKey must name a column of the result, and each
            // value goes through ToInt, so a record whose key reads as 0 is never targeted.
            for (int i = 0; codigo != 0 && i < tabela.DefaultView.Count; i++)
            {
                if (ConvertValue.ToInt(tabela.DefaultView[i][PrimaryKey]) == codigo)
                {
                    GridDados.CurrentRowIndex = i;
                    break;
                }
            }
        }

        private void Pesquisa()
        {
            if (cbCampo.SelectedIndex >= 0)
                Grade.Pesquisa(GridDados.DataSource as DataTable, Colunas[cbCampo.SelectedIndex].Campo, txtPesquisa.Text);
        }

        private int CodigoAtual()
        {
            DataRowView linha = Grade.LinhaAtual(GridDados);
            // No current row gives 0, the same value that Atualiza treats as "do not reposition".
            return linha == null ? 0 : ConvertValue.ToInt(linha[PrimaryKey]);
        }

        private void Incluir()
        {
            if (OnInsert == null)
                return;
            int codigo;
            // The handler must set the new record's code; 0 leaves the grid unpositioned.
            OnInsert(out codigo);
            Atualiza(codigo);
        }

        private void Alterar()
        {
            if (OnUpdate == null)
                return;
            int codigo = CodigoAtual();
            // The handler receives the selected code and may replace it. The grid is reread and
            // placed on the returned value even when nothing changed.
            OnUpdate(ref codigo);
            Atualiza(codigo);
        }

        private void Imprimir()
        {
            int codigo = CodigoAtual();
            OnToPrint?.Invoke(ref codigo);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            switch (keyData)
            {
                case Keys.F2:
                    Incluir();
                    return true;
                case Keys.F6:
                    Alterar();
                    return true;
                case Keys.F7:
                    Pesquisa();
                    return true;
                case Keys.Escape:
                    Close();
                    return true;
                case Keys.Return:
                    // Enter opens the edit only while the grid has focus; in the search panel it
                    // keeps its usual behavior.
                    if (GridDados.ContainsFocus)
                    {
                        Alterar();
                        return true;
                    }
                    break;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.GridDados = new GradeDados();
            this.pnBotoes = new Panel();
            this.pnFiltroAdicional = new Panel();
            this.pnPesquisa = new Panel();
            this.cbCampo = new ComboBox();
            this.txtPesquisa = new TextBox();
            this.btnPesquisar = new Button();
            this.btnIncluir = new Button();
            this.btnAlterar = new Button();
            this.btnImprimir = new Button();
            this.btnSair = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).BeginInit();
            this.pnBotoes.SuspendLayout();
            this.pnPesquisa.SuspendLayout();
            this.SuspendLayout();
            // 
            // GridDados
            // 
            this.GridDados.CaptionVisible = false;
            this.GridDados.DataMember = "";
            this.GridDados.Dock = DockStyle.Fill;
            this.GridDados.Name = "GridDados";
            this.GridDados.ReadOnly = true;
            this.GridDados.TabIndex = 0;
            this.GridDados.DoubleClick += (s, e) => Alterar();
            // 
            // pnBotoes
            // 
            this.pnBotoes.Controls.Add(this.btnIncluir);
            this.pnBotoes.Controls.Add(this.btnAlterar);
            this.pnBotoes.Controls.Add(this.btnImprimir);
            this.pnBotoes.Controls.Add(this.btnSair);
            this.pnBotoes.Dock = DockStyle.Right;
            this.pnBotoes.Name = "pnBotoes";
            this.pnBotoes.Size = new System.Drawing.Size(100, 400);
            this.pnBotoes.TabIndex = 3;
            this.btnIncluir.Location = new System.Drawing.Point(5, 5);
            this.btnIncluir.Size = new System.Drawing.Size(90, 23);
            this.btnIncluir.Text = "Incluir  F2";
            this.btnIncluir.Click += (s, e) => Incluir();
            this.btnAlterar.Location = new System.Drawing.Point(5, 34);
            this.btnAlterar.Size = new System.Drawing.Size(90, 23);
            this.btnAlterar.Text = "Alterar  F6";
            this.btnAlterar.Click += (s, e) => Alterar();
            this.btnImprimir.Location = new System.Drawing.Point(5, 63);
            this.btnImprimir.Size = new System.Drawing.Size(90, 23);
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.Click += (s, e) => Imprimir();
            this.btnSair.Location = new System.Drawing.Point(5, 92);
            this.btnSair.Size = new System.Drawing.Size(90, 23);
            this.btnSair.Text = "Sair  Esc";
            this.btnSair.Click += (s, e) => Close();
            // 
            // pnPesquisa
            // 
            this.pnPesquisa.Controls.Add(this.cbCampo);
            this.pnPesquisa.Controls.Add(this.txtPesquisa);
            this.pnPesquisa.Controls.Add(this.btnPesquisar);
            this.pnPesquisa.Dock = DockStyle.Top;
            this.pnPesquisa.Name = "pnPesquisa";
            this.pnPesquisa.Size = new System.Drawing.Size(500, 32);
            this.pnPesquisa.TabIndex = 1;
            this.cbCampo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCampo.Location = new System.Drawing.Point(5, 6);
            this.cbCampo.Size = new System.Drawing.Size(140, 21);
            this.cbCampo.TabIndex = 0;
            this.txtPesquisa.Location = new System.Drawing.Point(151, 6);
            this.txtPesquisa.Size = new System.Drawing.Size(220, 20);
            this.txtPesquisa.TabIndex = 1;
            this.btnPesquisar.Location = new System.Drawing.Point(377, 5);
            this.btnPesquisar.Size = new System.Drawing.Size(100, 23);
            this.btnPesquisar.TabIndex = 2;
            this.btnPesquisar.Text = "Pesquisar  F7";
            this.btnPesquisar.Click += (s, e) => Pesquisa();
            // 
            // pnFiltroAdicional
            // 
            this.pnFiltroAdicional.Dock = DockStyle.Top;
            this.pnFiltroAdicional.Name = "pnFiltroAdicional";
            this.pnFiltroAdicional.Size = new System.Drawing.Size(500, 30);
            this.pnFiltroAdicional.TabIndex = 2;
            this.pnFiltroAdicional.Visible = false;
            // 
            // BaseRegister
            // 
            this.ClientSize = new System.Drawing.Size(741, 513);
            this.Controls.Add(this.GridDados);
            this.Controls.Add(this.pnFiltroAdicional);
            this.Controls.Add(this.pnPesquisa);
            this.Controls.Add(this.pnBotoes);
            this.KeyPreview = true;
            this.Name = "BaseRegister";
            this.StartPosition = FormStartPosition.CenterScreen;
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).EndInit();
            this.pnBotoes.ResumeLayout(false);
            this.pnPesquisa.ResumeLayout(false);
            this.pnPesquisa.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
