/*
 * Provides the base search form. A derived form sets SQL, the optional FiltroAdicional and the
 * Dados columns, then calls ConfiguraCampos, which builds the grid columns and fills cbCampo1 in
 * Dados order. Each search click passes the SQL to Global.Dados.db.AsDataset and binds the result
 * under the table name "Table". It then narrows the shown rows in memory with a DataView RowFilter
 * built from the chosen field, rule and criteria. RetornaCampo reads a field of the grid's current
 * row through that same binding.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

namespace VELRIVEX.Base
{
    /// <summary>
    /// Base das telas de consulta: o formulário filho informa o SQL, o filtro fixo (FiltroAdicional) e
    /// as colunas (Dados) e chama ConfiguraCampos(); Consultar (btnBuscar) lê as linhas e as filtra
    /// pelo campo, regra e critério escolhidos. Incluir, Alterar e Excluir são ligados pelo filho.
    /// </summary>
    public class BaseCadastro : Form
    {
        /// <summary>
        /// Coluna da grade: título, campo do SQL, largura, alinhamento ('L', 'C' ou 'R') e formato.
        /// </summary>
        public class DadosColuna
        {
            public string Titulo { get; set; }
            public string NomeCampo { get; set; }
            public int Largura { get; set; } = 100;
            public char Alinhamento { get; set; } = 'L';
            public string Formato { get; set; }
        }

        /// <summary>
        /// The index order here is relied on. FiltroPesquisa and cbRegra1_SelectedIndexChanged test
        /// 3 for "Entre" and 2 for "Igual a", and treat 0 and 1 as LIKE with and without a leading
        /// %, so inserting or reordering entries changes the rules.
        /// </summary>
        private static readonly string[] Regras = { "Contém", "Começa com", "Igual a", "Entre" };

        protected Panel pnFormulario;
        protected Panel pnPrincipal;
        protected Panel pnTopo;
        protected Panel pnDados;
        protected Panel pnFiltroAdicional;
        protected Panel pnGrid;
        protected Panel pnBotoes;
        protected DataGrid GridDados;
        protected ComboBox cbCampo1;
        protected ComboBox cbRegra1;
        protected TextBox txtCriterio1;
        protected TextBox txtCriterio2;
        protected TextBox txtCriterio3;
        protected DateTimePicker DataInicio1;
        protected DateTimePicker DataTermino1;
        protected Button btnBuscar;
        protected Button btnIncluir;
        protected Button btnAlterar;
        protected Button btnExcluir;
        protected Button btnSair;
        protected DateTime gridMouseDownTime;
        private Label lblCampo;
        private Label lblRegra;

        public BaseCadastro()
        {
            InitializeComponent();
        }

        protected string SQL { get; set; }

        protected string FiltroAdicional { get; set; }

        protected string Chave { get; set; }

        protected DadosColuna[] Dados { get; set; }

        protected DadosColuna[] CriaDadosColuna(int count)
        {
            DadosColuna[] dados = new DadosColuna[count];
            for (int i = 0; i < count; i++)
                dados[i] = new DadosColuna();
            return dados;
        }

        /// <summary>
        /// Monta as colunas da grade e a lista de campos da pesquisa a partir de Dados.
        /// </summary>
        protected void ConfiguraCampos()
        {
            // The style maps to the table name "Table", which btnBuscar_Click gives every result
            // table. With any other name the grid would not use these columns and would show its
            // default ones.
            DataGridTableStyle estilo = new DataGridTableStyle { MappingName = "Table" };
            cbCampo1.Items.Clear();
            foreach (DadosColuna d in Dados)
            {
                DataGridTextBoxColumn coluna = new DataGridTextBoxColumn
                {
                    MappingName = d.NomeCampo,
                    HeaderText = d.Titulo,
                    Width = d.Largura,
                    Format = d.Formato,
                    NullText = "",
                    Alignment = d.Alinhamento == 'R' ? HorizontalAlignment.Right : d.Alinhamento == 'C' ? HorizontalAlignment.Center : HorizontalAlignment.Left
                };
                coluna.TextBox.MouseDown += new MouseEventHandler(TextBox_MouseDown);
                coluna.TextBox.DoubleClick += new EventHandler(TextBox_DoubleClick);
                estilo.GridColumnStyles.Add(coluna);
                // cbCampo1 items follow Dados order, so its SelectedIndex is used directly as an
                // index into Dados, both when filtering and when choosing which criteria inputs to
                // show.
                cbCampo1.Items.Add(d.Titulo);
            }
            GridDados.TableStyles.Clear();
            GridDados.TableStyles.Add(estilo);
            cbCampo1.SelectedIndex = Dados.Length > 0 ? 0 : -1;
            cbRegra1.SelectedIndex = 0;
        }

        /// <summary>
        /// Valor do campo na linha atual da grade ("" sem linha).
        /// </summary>
        protected string RetornaCampo(DataSet ds, string field)
        {
            if (ds == null || ds.Tables.Count == 0)
                return "";
            // BindingContext returns the same CurrencyManager the grid uses for this DataSet and
            // table, so Position is the grid's selected row. An empty table or no current row
            // gives "".
            CurrencyManager cm = (CurrencyManager)BindingContext[ds, ds.Tables[0].TableName];
            if (cm.Count == 0 || cm.Position < 0)
                return "";
            return ((DataRowView)cm.Current)[field].ToString();
        }

        protected void btnBuscar_Click(object sender, EventArgs e)
        {
            string sql = SQL;
            // FiltroAdicional is appended as a WHERE clause, so SQL must not already contain one.
            // With SQL "SELECT * FROM T" and FiltroAdicional "A = 1", the query becomes "SELECT *
            // FROM T WHERE A = 1".
            if (!string.IsNullOrEmpty(FiltroAdicional))
                sql += " WHERE " + FiltroAdicional;
            DataSet ds = Global.Dados.db.AsDataset(sql);
            ds.Tables[0].TableName = "Table";
            GridDados.SetDataBinding(ds, "Table");
            ((DataView)((CurrencyManager)BindingContext[ds, "Table"]).List).RowFilter = FiltroPesquisa(ds.Tables[0]);
            GridDados.Focus();
        }

        /// <summary>
        /// Filtro das linhas pelo campo, regra e critério da tela ("" quando não há critério).
        /// </summary>
        private string FiltroPesquisa(DataTable tabela)
        {
            if (cbCampo1.SelectedIndex < 0)
                return "";
            DataColumn coluna = tabela.Columns[Dados[cbCampo1.SelectedIndex].NomeCampo];
            if (coluna == null)
                return "";
            string campo = "[" + coluna.ColumnName + "]";
            if (cbRegra1.SelectedIndex == 3)
            {
                // Date ranges take their bounds from the pickers and compare with < the day after
                // DataTermino1. This keeps rows with any time of day on the last date, not only
                // those at midnight.
                if (coluna.DataType == typeof(DateTime))
                    return campo + " >= " + Data(DataInicio1.Value) + " AND " + campo + " < " + Data(DataTermino1.Value.AddDays(1));
                if (txtCriterio2.Text == "" || txtCriterio3.Text == "")
                    return "";
                bool numero = coluna.DataType != typeof(string);
                return campo + " >= " + Valor(txtCriterio2.Text, numero) + " AND " + campo + " <= " + Valor(txtCriterio3.Text, numero);
            }
            if (txtCriterio1.Text == "")
                return "";
            string texto = "CONVERT(" + campo + ", 'System.String')";
            // Quotes are doubled, and [, * and % are bracketed so that LIKE matches them
            // literally. With "Contém", typing 50% gives LIKE '%50[%]%'.
            string criterio = txtCriterio1.Text.Replace("'", "''").Replace("[", "[[]").Replace("*", "[*]").Replace("%", "[%]");
            if (cbRegra1.SelectedIndex == 2)
                return texto + " = '" + txtCriterio1.Text.Replace("'", "''") + "'";
            // Index 0 ("Contém") adds a leading %, so the text may appear anywhere; index 1
            // ("Começa com") matches only at the start.
            return texto + " LIKE '" + (cbRegra1.SelectedIndex == 0 ? "%" : "") + criterio + "%'";
        }

        private static string Data(DateTime data)
        {
            return "#" + data.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture) + "#";
        }

        private static string Valor(string texto, bool numero)
        {
            decimal valor;
            // The text is parsed with the user's culture and written back in invariant form, so
            // under pt-BR "1.234,5" becomes 1234.5. Text that does not parse becomes a quoted
            // string.
            if (numero && decimal.TryParse(texto, NumberStyles.Number, CultureInfo.CurrentCulture, out valor))
                return valor.ToString(CultureInfo.InvariantCulture);
            return "'" + texto.Replace("'", "''") + "'";
        }

        private void cbRegra1_SelectedIndexChanged(object sender, EventArgs e)
        {
            bool entre = cbRegra1.SelectedIndex == 3;
            // The pickers appear only for "Entre" on a field whose NomeCampo starts with "DT".
            // FiltroPesquisa, by contrast, chooses the date comparison from the column's DataType.
            bool data = entre && cbCampo1.SelectedIndex >= 0 && Dados[cbCampo1.SelectedIndex].NomeCampo.StartsWith("DT");
            txtCriterio1.Visible = !entre;
            txtCriterio2.Visible = entre && !data;
            txtCriterio3.Visible = entre && !data;
            DataInicio1.Visible = data;
            DataTermino1.Visible = data;
        }

        private void GridDados_MouseDown(object sender, MouseEventArgs e)
        {
            gridMouseDownTime = DateTime.Now;
        }

        /// <summary>
        /// Clique numa célula da grade (a célula tem sua própria caixa de texto).
        /// </summary>
        protected virtual void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        protected virtual void TextBox_DoubleClick(object sender, EventArgs e)
        {
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape)
            {
                Close();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void InitializeComponent()
        {
            this.pnFormulario = new Panel();
            this.pnPrincipal = new Panel();
            this.pnTopo = new Panel();
            this.pnDados = new Panel();
            this.pnFiltroAdicional = new Panel();
            this.pnGrid = new Panel();
            this.pnBotoes = new Panel();
            this.GridDados = new Draberix.Forms.GradeDados();
            this.lblCampo = new Label();
            this.lblRegra = new Label();
            this.cbCampo1 = new ComboBox();
            this.cbRegra1 = new ComboBox();
            this.txtCriterio1 = new TextBox();
            this.txtCriterio2 = new TextBox();
            this.txtCriterio3 = new TextBox();
            this.DataInicio1 = new DateTimePicker();
            this.DataTermino1 = new DateTimePicker();
            this.btnBuscar = new Button();
            this.btnIncluir = new Button();
            this.btnAlterar = new Button();
            this.btnExcluir = new Button();
            this.btnSair = new Button();
            this.pnFormulario.SuspendLayout();
            this.pnPrincipal.SuspendLayout();
            this.pnTopo.SuspendLayout();
            this.pnDados.SuspendLayout();
            this.pnGrid.SuspendLayout();
            this.pnBotoes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).BeginInit();
            this.SuspendLayout();
            // 
            // pnFormulario
            // 
            this.pnFormulario.Controls.Add(this.pnPrincipal);
            this.pnFormulario.Controls.Add(this.pnBotoes);
            this.pnFormulario.Dock = DockStyle.Fill;
            this.pnFormulario.Name = "pnFormulario";
            // 
            // pnPrincipal
            // 
            this.pnPrincipal.Controls.Add(this.pnDados);
            this.pnPrincipal.Controls.Add(this.pnTopo);
            this.pnPrincipal.Dock = DockStyle.Fill;
            this.pnPrincipal.Name = "pnPrincipal";
            // 
            // pnTopo
            // 
            this.lblCampo.Location = new System.Drawing.Point(8, 8);
            this.lblCampo.Size = new System.Drawing.Size(150, 16);
            this.lblCampo.Text = "Campo  F8";
            this.cbCampo1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbCampo1.Location = new System.Drawing.Point(8, 26);
            this.cbCampo1.Size = new System.Drawing.Size(150, 21);
            this.cbCampo1.TabIndex = 0;
            this.cbCampo1.SelectedIndexChanged += new EventHandler(this.cbRegra1_SelectedIndexChanged);
            this.lblRegra.Location = new System.Drawing.Point(164, 8);
            this.lblRegra.Size = new System.Drawing.Size(110, 16);
            this.lblRegra.Text = "Regra";
            this.cbRegra1.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbRegra1.Items.AddRange(Regras);
            this.cbRegra1.Location = new System.Drawing.Point(164, 26);
            this.cbRegra1.Size = new System.Drawing.Size(110, 21);
            this.cbRegra1.TabIndex = 1;
            this.cbRegra1.SelectedIndexChanged += new EventHandler(this.cbRegra1_SelectedIndexChanged);
            this.txtCriterio1.Location = new System.Drawing.Point(280, 26);
            this.txtCriterio1.Size = new System.Drawing.Size(250, 20);
            this.txtCriterio1.TabIndex = 2;
            this.txtCriterio2.Location = new System.Drawing.Point(280, 26);
            this.txtCriterio2.Size = new System.Drawing.Size(122, 20);
            this.txtCriterio2.TabIndex = 3;
            this.txtCriterio2.Visible = false;
            this.txtCriterio3.Location = new System.Drawing.Point(408, 26);
            this.txtCriterio3.Size = new System.Drawing.Size(122, 20);
            this.txtCriterio3.TabIndex = 4;
            this.txtCriterio3.Visible = false;
            this.DataInicio1.Format = DateTimePickerFormat.Short;
            this.DataInicio1.Location = new System.Drawing.Point(280, 26);
            this.DataInicio1.Size = new System.Drawing.Size(122, 20);
            this.DataInicio1.TabIndex = 5;
            this.DataInicio1.Visible = false;
            this.DataTermino1.Format = DateTimePickerFormat.Short;
            this.DataTermino1.Location = new System.Drawing.Point(408, 26);
            this.DataTermino1.Size = new System.Drawing.Size(122, 20);
            this.DataTermino1.TabIndex = 6;
            this.DataTermino1.Visible = false;
            this.btnBuscar.Location = new System.Drawing.Point(536, 24);
            this.btnBuscar.Size = new System.Drawing.Size(100, 23);
            this.btnBuscar.TabIndex = 7;
            this.btnBuscar.Text = "Pesquisar  F7";
            this.btnBuscar.Click += new EventHandler(this.btnBuscar_Click);
            this.pnTopo.Controls.Add(this.lblCampo);
            this.pnTopo.Controls.Add(this.cbCampo1);
            this.pnTopo.Controls.Add(this.lblRegra);
            this.pnTopo.Controls.Add(this.cbRegra1);
            this.pnTopo.Controls.Add(this.txtCriterio1);
            this.pnTopo.Controls.Add(this.txtCriterio2);
            this.pnTopo.Controls.Add(this.txtCriterio3);
            this.pnTopo.Controls.Add(this.DataInicio1);
            this.pnTopo.Controls.Add(this.DataTermino1);
            this.pnTopo.Controls.Add(this.btnBuscar);
            this.pnTopo.Dock = DockStyle.Top;
            this.pnTopo.Name = "pnTopo";
            this.pnTopo.Size = new System.Drawing.Size(655, 60);
            // 
            // pnDados
            // 
            this.pnDados.Controls.Add(this.pnGrid);
            this.pnDados.Controls.Add(this.pnFiltroAdicional);
            this.pnDados.Dock = DockStyle.Fill;
            this.pnDados.Name = "pnDados";
            this.pnFiltroAdicional.Dock = DockStyle.Top;
            this.pnFiltroAdicional.Name = "pnFiltroAdicional";
            this.pnFiltroAdicional.Size = new System.Drawing.Size(655, 0);
            this.pnGrid.Controls.Add(this.GridDados);
            this.pnGrid.Dock = DockStyle.Fill;
            this.pnGrid.Name = "pnGrid";
            // 
            // GridDados
            // 
            this.GridDados.DataMember = "";
            this.GridDados.Dock = DockStyle.Fill;
            this.GridDados.Name = "GridDados";
            this.GridDados.ReadOnly = true;
            this.GridDados.TabIndex = 8;
            this.GridDados.MouseDown += new MouseEventHandler(this.GridDados_MouseDown);
            // 
            // pnBotoes
            // 
            this.btnIncluir.Location = new System.Drawing.Point(6, 8);
            this.btnIncluir.Size = new System.Drawing.Size(90, 23);
            this.btnIncluir.Text = "Incluir  F2";
            this.btnAlterar.Location = new System.Drawing.Point(6, 37);
            this.btnAlterar.Size = new System.Drawing.Size(90, 23);
            this.btnAlterar.Text = "Alterar  F6";
            this.btnExcluir.Location = new System.Drawing.Point(6, 66);
            this.btnExcluir.Size = new System.Drawing.Size(90, 23);
            this.btnExcluir.Text = "Excluir  F5";
            this.btnSair.Location = new System.Drawing.Point(6, 95);
            this.btnSair.Size = new System.Drawing.Size(90, 23);
            this.btnSair.Text = "Sair  Esc";
            this.btnSair.Click += (s, e) => Close();
            this.pnBotoes.Controls.Add(this.btnIncluir);
            this.pnBotoes.Controls.Add(this.btnAlterar);
            this.pnBotoes.Controls.Add(this.btnExcluir);
            this.pnBotoes.Controls.Add(this.btnSair);
            this.pnBotoes.Dock = DockStyle.Right;
            this.pnBotoes.Name = "pnBotoes";
            this.pnBotoes.Size = new System.Drawing.Size(103, 514);
            // 
            // BaseCadastro
            // 
            this.ClientSize = new System.Drawing.Size(762, 518);
            this.Controls.Add(this.pnFormulario);
            this.Name = "BaseCadastro";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.pnFormulario.ResumeLayout(false);
            this.pnPrincipal.ResumeLayout(false);
            this.pnTopo.ResumeLayout(false);
            this.pnTopo.PerformLayout();
            this.pnDados.ResumeLayout(false);
            this.pnGrid.ResumeLayout(false);
            this.pnBotoes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
