using System.Windows.Forms;

using Draberix.Database;
using Draberix.Forms;
using Draberix.Solus.Structs;

namespace Draberix.Solus
{
    /// <summary>
    /// Pesquisa de produtos; devolve o código de barras escolhido ou "" quando a pesquisa é cancelada.
    /// </summary>
    public static class frmAdvancedQueryProd
    {
        /// <summary>
        /// Sem trazerTudo só os produtos ativos aparecem. Os demais parâmetros (preços, estoque por
        /// loja, fornecedor) não mudam a lista desta pesquisa.
        /// </summary>
        public static string Run(DatabaseConnection db, bool mostraPreco, string formName, bool multiEstoque, int codForn,
            bool trazerTudo, bool mostraEstoque, stcTabPreco tabPreco, int idCdTipoEstoque)
        {
            using (AdvancedQuery Pesq = new AdvancedQuery(db, formName, "PesquisaProduto"))
            {
                Pesq.Sql = "SELECT CODBARRA, DESCRICAO, UNIDADE, UNDCOMPRA, ESTOATU FROM CDPRODUTOS";
                if (!trazerTudo)
                    Pesq.AdditionalFilter = "INATIVO = 'N' ";
                Pesq.AddColumn("Cód. Barra", "CODBARRA", 110);
                Pesq.AddColumn("Descrição", "DESCRICAO", 300);
                Pesq.AddColumn("Unidade", "UNIDADE", 60);
                Pesq.AddColumn("Und. Compra", "UNDCOMPRA", 70);
                Pesq.AddColumn("Estoque", "ESTOATU", 70, HorizontalAlignment.Right);

                if (Pesq.Confirmed() && Pesq.ID != null)
                    return Pesq.ID.ToString();
            }
            return "";
        }
    }
}
