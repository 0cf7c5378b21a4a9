using Draberix.Solus.FindProd;

namespace VELRIVEX
{
    public class EstatisticaProd
    {
        public static void Pesquisar()
        {
            frmBaseCadProdutos Pesquisar = new frmBaseCadProdutos(Global.Dados.db, Global.Dados.dbu);
            Pesquisar.ConfiguraModoEstatistica();
            Pesquisar.MultiEstoque = Global.Dados.Param.Compras.IdCdTipoEstoque;

            try
            {
                Pesquisar.ShowDialog();
            }
            finally
            {
                Pesquisar.Dispose();
            }
        }
    }
}
