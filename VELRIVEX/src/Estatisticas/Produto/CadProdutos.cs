/*
 * Product statistics query screen built on the BaseCadastro grid form. On load it fills the base
 * class's column layout, SQL, optional filter and key field, and then calls ConfiguraCampos. It
 * also hides the include and delete buttons and turns the edit button into an "Estatística"
 * action. F6, Enter outside the filter controls, the edit button and a double click all go through
 * ExibirEstatistica, which opens a modal statistics dialog for the selected row's barcode. A
 * positive IdCdTipoEstoque parameter makes the query read stock from CDESTOQUE for that stock type
 * instead of the product's own ESTOATU field.
 */
namespace VELRIVEX.Estatisticas.Produto
{
    #region Using Directives

    using System;
    using System.Data;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Consulta de estatísticas por produto.
    /// </summary>
    public class CadProdutos : VELRIVEX.Base.BaseCadastro
    {
        /// <summary>
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent wires the Load handler and the btnAlterar click, so the setup in
        /// CadProdutos_Load runs when the form is first shown.
        /// </summary>
        public CadProdutos()
        {
            //
            // Necessário para Suporte ao Windows Forms Designer
            //
            InitializeComponent();
        }

        /// <summary>
        /// Builds the column list. Each piece ends with a space so it can be joined directly to
        /// RetornaFrom.
        /// </summary>
        private string RetornaSelect()
        {
            string str;

            str = "SELECT P.DESCRICAO, P.CODBARRA, ";

            // A positive stock type reads E.QTDE from the CDESTOQUE join. Otherwise ESTOATU is
            // aliased to QTDE, so the grid column at index 2 finds the field under the same name
            // either way.
            if (Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
            {
                str = str + "E.QTDE, ";
            }
            else
            {
                str = str + "P.ESTOATU AS QTDE, ";
            }

            str = str + "P.PRECOCUSTO, P.PRECOVEND, P.UNIDADE, P.CODFABRIC, P.CODGENERO, P.DTCADAST, P.DTALTER, P.CODSETOR, P.CORREDOR, P.PESAVEL, P.INATIVO ";
            return str;
        }



        private string RetornaFrom()
        {
            string str;

            str = "FROM CDPRODUTOS P ";
            // This must use the same test as RetornaSelect, because E.QTDE and the
            // E.IDCDTIPOESTOQUE filter only resolve when this join is present. The inner join
            // leaves out products that have no CDESTOQUE row.
            if (Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
            {
                str = str + "INNER JOIN CDESTOQUE E ON P.CODBARRA = E.CODBARRA ";
            }

            return str;
        }




        /// <summary>
        /// Fourteen grid columns, in the same order as the fields in RetornaSelect. Titles, field
        /// names, alignment ('R', 'C'), numeric formats and widths are passed to the base grid.
        /// </summary>
        private VELRIVEX.Base.BaseCadastro.DadosColuna[] ConfiguraColunas()
        {
            VELRIVEX.Base.BaseCadastro.DadosColuna[] vtDados = CriaDadosColuna(14);

            vtDados[0].Titulo = "Descrição";
            vtDados[0].NomeCampo = "DESCRICAO";
            vtDados[0].Largura = 240;

            vtDados[1].Titulo = "Cod. Barra";
            vtDados[1].NomeCampo = "CODBARRA";

            vtDados[2].Titulo = "Est. Atual";
            vtDados[2].NomeCampo = "QTDE";
            vtDados[2].Alinhamento = 'R';
            vtDados[2].Formato = "#,###0.000#";
            vtDados[2].Largura = 80;

            vtDados[3].Titulo = "Preço Custo";
            vtDados[3].NomeCampo = "PRECOCUSTO";
            vtDados[3].Alinhamento = 'R';
            vtDados[3].Formato = "#,##0.00##";

            vtDados[4].Titulo = "Preço Venda";
            vtDados[4].NomeCampo = "PRECOVEND";
            vtDados[4].Alinhamento = 'R';
            vtDados[4].Formato = "#,##0.00##";

            vtDados[5].Titulo = "Unidade";
            vtDados[5].NomeCampo = "UNIDADE";
            vtDados[5].Alinhamento = 'C';
            vtDados[5].Largura = 72;

            vtDados[6].Titulo = "Cod. Fabr.";
            vtDados[6].NomeCampo = "CODFABRIC";
            vtDados[6].Largura = 120;

            vtDados[7].Titulo = "Cod. Gênero";
            vtDados[7].NomeCampo = "CODGENERO";
            vtDados[7].Alinhamento = 'R';
            vtDados[7].Largura = 90;

            vtDados[8].Titulo = "Dt. Cadast.";
            vtDados[8].NomeCampo = "DTCADAST";
            vtDados[8].Alinhamento = 'C';
            vtDados[8].Largura = 80;

            vtDados[9].Titulo = "Dt. Alter.";
            vtDados[9].NomeCampo = "DTALTER";
            vtDados[9].Alinhamento = 'C';
            vtDados[9].Largura = 80;

            vtDados[10].Titulo = "Cod. Setor";
            vtDados[10].NomeCampo = "CODSETOR";
            vtDados[10].Alinhamento = 'R';
            vtDados[10].Largura = 90;

            vtDados[11].Titulo = "Corredor";
            vtDados[11].NomeCampo = "CORREDOR";
            vtDados[11].Largura = 70;

            vtDados[12].Titulo = "Pesável";
            vtDados[12].NomeCampo = "PESAVEL";
            vtDados[12].Alinhamento = 'C';
            vtDados[12].Largura = 70;

            vtDados[13].Titulo = "Inativo";
            vtDados[13].NomeCampo = "INATIVO";
            vtDados[13].Alinhamento = 'C';
            vtDados[13].Largura = 60;

            return vtDados;
        }

        private void CadProdutos_Load(object sender, System.EventArgs e)
        {
            this.Text = "Estatística por Produto";

            // Dados, SQL, FiltroAdicional and Chave are all set before ConfiguraCampos is called.
            Dados = ConfiguraColunas();

            SQL = RetornaSelect() + RetornaFrom();
            if (Global.Dados.Param.Compras.IdCdTipoEstoque > 0)
            {
                // The stock type id is appended as digits, which limits the join to stock rows of
                // the configured type.
                FiltroAdicional = " E.IDCDTIPOESTOQUE = " + Global.Dados.Param.Compras.IdCdTipoEstoque.ToString();
            }
            Chave = "CODPROD";

            ConfiguraCampos();

            btnExcluir.Enabled = false;
            btnExcluir.Visible = false;
            btnIncluir.Enabled = false;
            btnIncluir.Visible = false;

            // The order of these two moves matters. Sair takes the edit button's old slot, and
            // only then does the edit button move up into the hidden Incluir slot. Done the other
            // way round, both buttons would end up at the Incluir location.
            btnSair.Location = btnAlterar.Location;
            btnAlterar.Location = btnIncluir.Location;

            btnAlterar.Text = "Estatística   F6";
            btnSair.Text = "Sair             Esc";
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // The key is read from msg.WParam. Whatever matches, base.ProcessCmdKey still runs at
            // the end, so the key continues to normal processing.
            if (msg.WParam.ToInt32() == (int)Keys.F6)
            {
                ExibirEstatistica();
            }

            if (msg.WParam.ToInt32() == (int)Keys.F7)
            {
                btnBuscar_Click(this, new System.EventArgs());
            }

            if (msg.WParam.ToInt32() == (int)Keys.F8)
            {
                cbCampo1.Select();
            }

            // Enter opens the statistics only when focus is not on a filter field, a filter combo
            // or a button. When focus is on one of these, the key keeps its usual behaviour there.
            if (msg.WParam.ToInt32() == (int)Keys.Enter)
            {
                if (
                    //O foco nao esta em nenhum desses controles
                    (this.ActiveControl != txtCriterio1) &&
                    (this.ActiveControl != txtCriterio2) &&
                    (this.ActiveControl != txtCriterio3) &&
                    (this.ActiveControl != DataInicio1) &&
                    (this.ActiveControl != DataTermino1) &&
                    (this.ActiveControl != cbCampo1) &&
                    (this.ActiveControl != cbRegra1) &&
                    (this.ActiveControl != btnBuscar) &&
                    (this.ActiveControl != btnIncluir) &&
                    (this.ActiveControl != btnAlterar) &&
                    (this.ActiveControl != btnExcluir) &&
                    (this.ActiveControl != btnSair)
                   )
                {
                    btnAlterar_Click(this, new EventArgs());
                };
            };

            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void ExibirEstatistica()
        {
            string codbarra;

            // RetornaCampo reads CODBARRA from the grid's current row. An empty result means there
            // is nothing to show, so no dialog opens.
            codbarra = RetornaCampo((DataSet)GridDados.DataSource, "CODBARRA");

            if (codbarra != "")
            {
                Draberix.Solus.frmEstatisticas frm;

                frm = new Draberix.Solus.frmEstatisticas(Global.Dados.db, Global.Dados.dbu, codbarra, Global.Dados.Param.Compras.IdCdTipoEstoque);
                // The dialog is modal, and the finally block disposes it even if ShowDialog
                // throws.
                try
                {
                    frm.ShowDialog();
                }
                finally
                {
                    frm.Dispose();
                }

            }

        }

        private void btnAlterar_Click(object sender, System.EventArgs e)
        {
            ExibirEstatistica();
        }

        protected override void TextBox_MouseDown(object sender, MouseEventArgs e)
        {
            base.TextBox_MouseDown(sender, e);

            // This treats a second press within the system double-click time of gridMouseDownTime
            // as a double click. For example, with a 500 ms setting, a press 300 ms after the
            // stored time opens the statistics, while one 600 ms later does not.
            if (DateTime.Now < gridMouseDownTime.AddMilliseconds(SystemInformation.DoubleClickTime))
            {
                btnAlterar_Click(sender, e);
            }
        }

        protected override void TextBox_DoubleClick(object sender, EventArgs e)
        {
            base.TextBox_DoubleClick(sender, e);
            // The base handler runs first, then the double click opens the statistics for the
            // current row.
            btnAlterar_Click(sender, e);
        }

        /// <summary>
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on explicit disposal, not during finalization.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer
        /// <summary>
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnFormulario.SuspendLayout();
            this.pnBotoes.SuspendLayout();
            this.pnTopo.SuspendLayout();
            this.pnPrincipal.SuspendLayout();
            this.pnDados.SuspendLayout();
            this.pnGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).BeginInit();
            this.SuspendLayout();
            // 
            // pnFormulario
            // 
            this.pnFormulario.Size = new System.Drawing.Size(762, 518);
            // 
            // pnBotoes
            // 
            this.pnBotoes.Location = new System.Drawing.Point(655, 0);
            this.pnBotoes.Size = new System.Drawing.Size(103, 514);
            // 
            // btnIncluir
            // 
            this.btnIncluir.Size = new System.Drawing.Size(90, 23);
            this.btnIncluir.Text = "Incluir    F2";
            // 
            // btnAlterar
            // 
            this.btnAlterar.Size = new System.Drawing.Size(90, 23);
            this.btnAlterar.Click += new System.EventHandler(this.btnAlterar_Click);
            // 
            // btnExcluir
            // 
            this.btnExcluir.Size = new System.Drawing.Size(90, 23);
            // 
            // btnSair
            // 
            this.btnSair.Size = new System.Drawing.Size(90, 23);
            this.btnSair.Text = "Sair          Esc";
            // 
            // pnTopo
            // 
            this.pnTopo.Size = new System.Drawing.Size(655, 88);
            // 
            // btnBuscar
            // 
            this.btnBuscar.Text = "Consultar    F7";
            // 
            // pnPrincipal
            // 
            this.pnPrincipal.Size = new System.Drawing.Size(655, 514);
            // 
            // pnDados
            // 
            this.pnDados.Size = new System.Drawing.Size(655, 426);
            // 
            // pnFiltroAdicional
            // 
            this.pnFiltroAdicional.Size = new System.Drawing.Size(655, 36);
            // 
            // pnGrid
            // 
            this.pnGrid.Size = new System.Drawing.Size(655, 390);
            // 
            // GridDados
            // 
            this.GridDados.CaptionText = "Informações sobre os Produtos";
            this.GridDados.FlatMode = true;
            this.GridDados.Size = new System.Drawing.Size(655, 390);
            // 
            // CadProdutos
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(762, 518);
            this.Name = "CadProdutos";
            this.Text = "Cadastro de Produtos";
            this.Load += new System.EventHandler(this.CadProdutos_Load);
            this.pnFormulario.ResumeLayout(false);
            this.pnBotoes.ResumeLayout(false);
            this.pnTopo.ResumeLayout(false);
            this.pnTopo.PerformLayout();
            this.pnPrincipal.ResumeLayout(false);
            this.pnDados.ResumeLayout(false);
            this.pnGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridDados)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
