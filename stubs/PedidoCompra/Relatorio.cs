// Stand-in for the report plug-in PedidoCompra.dll (not in the files): prints the purchase orders and
// their items as printed pages in a preview window, as Draberix.Report.Reports.Exibir asks of a plug-in.
using System.Data;
using System.Drawing;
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

            // A4 a 100 pontos por polegada; as páginas são desenhadas em imagens e mostradas em sequência,
            // pois o Mono não monta a visualização do PrintDocument sem impressora instalada.
            const int Largura = 827, Altura = 1169, Margem = 60;
            var paginas = new System.Collections.Generic.List<Bitmap>();
            var textos = new System.Collections.Generic.List<string>();
            int proxima = 0;
            using (var fonte = new Font(FontFamily.GenericMonospace, 8))
            using (var titulo = new Font(fonte, FontStyle.Bold))
            using (var preview = new Form { Text = "Pedidos de Compra - Visualização de Impressão", Width = 900, Height = 700, StartPosition = FormStartPosition.CenterScreen })
            {
                do
                {
                    var pagina = new Bitmap(Largura, Altura);
                    int primeira = proxima;
                    using (Graphics g = Graphics.FromImage(pagina))
                    {
                        float altura = fonte.GetHeight(g), y = Margem;
                        g.Clear(Color.White);
                        g.DrawString("Pedidos de Compra", titulo, Brushes.Black, Margem, y);
                        g.DrawString("Página " + (paginas.Count + 1), fonte, Brushes.Black, Largura - Margem - 80, y);
                        y += 2 * altura;
                        while (proxima < linhas.Count && y + altura <= Altura - Margem)
                        {
                            g.DrawString(linhas[proxima++], fonte, Brushes.Black, Margem, y);
                            y += altura;
                        }
                    }
                    paginas.Add(pagina);
                    textos.Add(string.Join("\n", linhas.GetRange(primeira, proxima - primeira)));
                } while (proxima < linhas.Count);

                var painel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, FlowDirection = FlowDirection.TopDown, WrapContents = false, BackColor = SystemColors.AppWorkspace };
                // O texto de cada página vai também na descrição acessível da imagem (leitores de tela).
                for (int n = 0; n < paginas.Count; n++)
                    painel.Controls.Add(new PictureBox { Image = paginas[n], AccessibleDescription = textos[n], SizeMode = PictureBoxSizeMode.AutoSize, Margin = new Padding(10) });
                preview.Controls.Add(painel);
                preview.ShowDialog();
            }
            foreach (Bitmap pagina in paginas)
                pagina.Dispose();
        }
    }
}
