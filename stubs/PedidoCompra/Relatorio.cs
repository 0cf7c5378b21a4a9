// Stand-in for the report plug-in PedidoCompra.dll (not in the files): prints the purchase orders and
// their items in a print preview, as Draberix.Report.Reports.Exibir asks of a plug-in.
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Draberix.Class;
using Draberix.Database;

namespace PedidoCompra
{
    public static class Relatorio
    {
        public static void Exibir(DatabaseConnection db)
        {
            DataSet pedidos = db.AsDataset("SELECT P.CODPEDCOMPRA, P.DTEMISSAO, P.DTENTREGA, P.STATUS, P.VLRTOTAL, F.RAZAOSOCIAL"
                + " FROM CDPEDCOMPRA P INNER JOIN CDFORNECEDOR F ON F.CODFORN = P.CODFORN ORDER BY P.CODPEDCOMPRA");
            DataSet itens = db.AsDataset("SELECT CODPEDCOMPRA, CODBARRA, DESCRICAO, QTDE, QTDEEMBAL, QTDETOTAL, VLRUNCAIXA, VLRTOTAL - VLRDESC AS TOTAL"
                + " FROM CDPEDCOMPRAITEM ORDER BY CODPEDCOMPRA, CODITEM");

            var linhas = new System.Collections.Generic.List<string>();
            for (int p = 0; p < pedidos.Tables[0].Rows.Count; p++)
            {
                int cod = ConvertValue.ToInt("CODPEDCOMPRA", p, pedidos);
                linhas.Add(string.Format("Pedido {0}  Emissão {1:dd/MM/yyyy}  Entrega {2:dd/MM/yyyy}  Status {3}  Total {4:#,##0.00}",
                    cod, ConvertValue.ToDateTime("DTEMISSAO", p, pedidos), ConvertValue.ToDateTime("DTENTREGA", p, pedidos),
                    ConvertValue.ToString("STATUS", p, pedidos), ConvertValue.ToDecimal("VLRTOTAL", p, pedidos)));
                linhas.Add("    Fornecedor: " + ConvertValue.ToString("RAZAOSOCIAL", p, pedidos));
                for (int i = 0; i < itens.Tables[0].Rows.Count; i++)
                    if (ConvertValue.ToInt("CODPEDCOMPRA", i, itens) == cod)
                        linhas.Add(string.Format("    {0,-14} {1,-30} {2,8:0.###} x {3,6:0.###} = {4,8:0.###}  {5,10:#,##0.00}  {6,12:#,##0.00}",
                            ConvertValue.ToString("CODBARRA", i, itens), ConvertValue.ToString("DESCRICAO", i, itens),
                            ConvertValue.ToDecimal("QTDE", i, itens), ConvertValue.ToDecimal("QTDEEMBAL", i, itens),
                            ConvertValue.ToDecimal("QTDETOTAL", i, itens), ConvertValue.ToDecimal("VLRUNCAIXA", i, itens),
                            ConvertValue.ToDecimal("TOTAL", i, itens)));
                linhas.Add("");
            }

            int proxima = 0;
            using (var fonte = new Font(FontFamily.GenericMonospace, 8))
            using (var doc = new PrintDocument { DocumentName = "Pedidos de Compra" })
            using (var preview = new PrintPreviewDialog { Document = doc, Width = 900, Height = 700 })
            {
                doc.BeginPrint += (s, e) => proxima = 0;
                doc.PrintPage += (s, e) =>
                {
                    float y = e.MarginBounds.Top;
                    e.Graphics.DrawString("Pedidos de Compra", new Font(fonte, FontStyle.Bold), Brushes.Black, e.MarginBounds.Left, y);
                    y += 2 * fonte.GetHeight(e.Graphics);
                    while (proxima < linhas.Count && y + fonte.GetHeight(e.Graphics) <= e.MarginBounds.Bottom)
                    {
                        e.Graphics.DrawString(linhas[proxima++], fonte, Brushes.Black, e.MarginBounds.Left, y);
                        y += fonte.GetHeight(e.Graphics);
                    }
                    e.HasMorePages = proxima < linhas.Count;
                };
                preview.ShowDialog();
            }
        }
    }
}
