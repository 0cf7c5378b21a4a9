using System.Collections;
using System.Windows.Forms;

namespace VELRIVEX.Solus
{
    /// <summary>
    /// Ordena as linhas de um ListView pela coluna SortColumn, na ordem Order. Colunas com números
    /// (como "1.234,500") são comparadas pelo valor, as demais pelo texto.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn { get; set; } = 0;
        public SortOrder Order { get; set; } = SortOrder.None;

        public int Compare(object x, object y)
        {
            if (Order == SortOrder.None)
                return 0;
            string textoX = ((ListViewItem)x).SubItems[SortColumn].Text;
            string textoY = ((ListViewItem)y).SubItems[SortColumn].Text;
            decimal valorX, valorY;
            int resultado = decimal.TryParse(textoX, out valorX) && decimal.TryParse(textoY, out valorY)
                ? valorX.CompareTo(valorY)
                : string.Compare(textoX, textoY, true);
            return Order == SortOrder.Ascending ? resultado : -resultado;
        }
    }
}
