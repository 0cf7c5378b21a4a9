using System.Data;
using System.Windows.Forms;
using Draberix.Database;
using Draberix.Forms;

namespace Draberix.Solus.FindProd
{
    /// <summary>
    /// Pesquisa de produtos ativos pela descrição ou pelo código de barras. No modo estatística
    /// (ConfiguraModoEstatistica) o produto escolhido (F6) abre frmEstatisticas e a pesquisa continua aberta;
    /// fora dele, escolher fecha com OK.
    /// </summary>
    public class frmBaseCadProdutos : AdvancedQuery
    {
        private DatabaseConnection db;
        private DatabaseUtils dbu;
        private bool ModoEstatistica;

        public frmBaseCadProdutos(DatabaseConnection adb, DatabaseUtils adbu)
            : base(adb, "Produtos", "frmBaseCadProdutos")
        {
            db = adb;
            dbu = adbu;
            Sql = "SELECT CODBARRA, DESCRICAO, UNIDADE, PRECOCUSTO, PRECOVEND FROM CDPRODUTOS";
            AdditionalFilter = "INATIVO = 'N'";
            AddColumn("Descrição", "DESCRICAO", 300);
            AddColumn("Cód. Barra", "CODBARRA", 110);
            AddColumn("Unidade", "UNIDADE", 60);
            AddColumn("Preço Custo", "PRECOCUSTO", 80, HorizontalAlignment.Right);
            AddColumn("Preço Venda", "PRECOVEND", 80, HorizontalAlignment.Right);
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

        protected override void Confirma()
        {
            if (!ModoEstatistica)
            {
                base.Confirma();
                return;
            }
            DataRowView linha = Grade.LinhaAtual(GridDados);
            if (linha == null)
                return;
            using (frmEstatisticas frm = new frmEstatisticas(db, dbu, linha["CODBARRA"].ToString(), MultiEstoque))
                frm.ShowDialog();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData != Keys.F6)
                return base.ProcessCmdKey(ref msg, keyData);
            Confirma();
            return true;
        }
    }
}
