/*
 * Opens the product lookup form in statistics mode as a modal dialog, using the session's database
 * and the purchasing stock type, and disposes of it afterwards; Global.Dados must already be
 * connected.
 */
using Draberix.Solus.FindProd;

namespace VELRIVEX
{
    public class EstatisticaProd
    {
        public static void Pesquisar()
        {
            frmBaseCadProdutos frm = new frmBaseCadProdutos(Global.Dados.db, Global.Dados.dbu);
            frm.ConfiguraModoEstatistica();
            frm.MultiEstoque = Global.Dados.Param.Compras.IdCdTipoEstoque;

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
}
