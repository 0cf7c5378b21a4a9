using Draberix.Database;
using Draberix.Solus;

namespace Draberix.Class
{
    /// <summary>
    /// Procura um produto ativo pelo código de barras.
    /// </summary>
    public class FindProd
    {
        private readonly DatabaseConnection db;

        public FindProd(DatabaseConnection db, DatabaseUtils dbu)
        {
            this.db = db;
        }

        /// <summary>
        /// Quando encontra, troca prod por um ProdSerialized com o código, a unidade e se a unidade
        /// permite fracionar a quantidade.
        /// </summary>
        public bool BuscaProduto(ref Prod prod, string codBarra)
        {
            string strCodBarra = db.SQL("SELECT CODBARRA FROM CDPRODUTOS WHERE CODBARRA = @p0 AND INATIVO = 'N'", codBarra).ToString();
            if (strCodBarra == "")
                return false;
            ProdSerialized produto = new ProdSerialized();
            produto.CodBarra = strCodBarra;
            produto.Unidade = db.SQL("SELECT UNIDADE FROM CDPRODUTOS WHERE CODBARRA = @p0", strCodBarra).ToString();
            produto.Flags.PermiteFracionar = db.SQL("SELECT PERMFRACIONAR FROM CDUNIDADES WHERE UNIDADE = @p0", produto.Unidade).ToBool();
            prod = produto;
            return true;
        }
    }
}
