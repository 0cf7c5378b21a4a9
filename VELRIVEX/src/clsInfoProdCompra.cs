/*
 * Checks whether a barcode is already in an open purchase order, in an open quotation, or in a
 * caller-supplied list of barcodes, and if any of these holds, gathers the details and shows them
 * in a modal dialog. InfoProdCompra is the entry point: it runs the three checks, then calls the
 * four Pesquisa methods. Each Pesquisa method formats one of the SQL constants with the quoted
 * barcode and maps the dataset rows into info objects. MostraForm copies those results onto a
 * frmInfoProdCompra, shows it, and disposes it.
 */
using System.Collections.Generic;
using System.Data;

namespace VELRIVEX
{
    public class clsInfoProdCompra
    {
        /// <summary>
        /// Each query template takes the already quoted barcode at {0} and keeps only rows whose
        /// header STATUS is 'AB'.
        /// </summary>
        public const string SqlVerificaPedido = "SELECT DISTINCT PI.CODBARRA FROM CDPEDCOMPRAITEM PI INNER JOIN CDPEDCOMPRA P ON (P.CODPEDCOMPRA = PI.CODPEDCOMPRA) WHERE PI.CODBARRA = {0} AND P.STATUS = 'AB' ";
        public const string SqlVerificaCotacao = "SELECT DISTINCT CI.CODBARRA FROM CDCOTACAOITEM CI INNER JOIN CDCOTACAO C ON (C.CODCOTACAO = CI.CODCOTACAO) WHERE CI.CODBARRA = {0} AND C.STATUS = 'AB' ";
        /// <summary>
        /// Unlike the other lookups this one has no DISTINCT, so it returns one row per matching
        /// item line of each order.
        /// </summary>
        public const string SqlInfoPedidos = "SELECT PC.CODPEDCOMPRA, F.RAZAOSOCIAL, PC.DTEMISSAO, PC.DTENTREGA, PC.VLRTOTAL FROM CDPEDCOMPRA PC INNER JOIN CDFORNECEDOR F ON (F.CODFORN = PC.CODFORN) INNER JOIN CDPEDCOMPRAITEM PCI ON (PCI.CODPEDCOMPRA = PC.CODPEDCOMPRA) WHERE PCI.CODBARRA = {0} AND PC.STATUS = 'AB' ";
        public const string SqlInfoCotacoes = "SELECT DISTINCT C.CODCOTACAO, C.DTCOTACAO FROM CDCOTACAO C INNER JOIN CDCOTACAOITEM CI ON (CI.CODCOTACAO = C.CODCOTACAO) WHERE CI.CODBARRA = {0} AND C.STATUS = 'AB' ";
        /// <summary>
        /// The trailing space after {0} matters: PesquisaProdutosAtuais chains copies of this
        /// template with UNION ALL and trims by a fixed length.
        /// </summary>
        public const string SqlProdutosAtuais = "SELECT CODBARRA, DESCRICAO FROM CDPRODUTOS WHERE CODBARRA = {0} ";

        /// <summary>
        /// Returns true when CodBarra equals any entry of CodBarras, using ordinal string equality.
        /// A null array, which the single-barcode overload of InfoProdCompra passes, gives false.
        /// </summary>
        public static bool PedCotAtual(string CodBarra, string[] CodBarras)
        {
            if (CodBarras != null)
            {
                for (int i = 0; i <= CodBarras.Length - 1; i++)
                {
                    if (CodBarra == CodBarras[i])
                        return true;
                }
            }
            return false;
        }

        public static bool InPedido(string CodBarra)
        {
            // Counts as a match whenever the scalar-style result of the query has non-empty text,
            // so any matching order row gives true.
            return Global.Dados.db.SQL(string.Format(SqlVerificaPedido, Global.Dados.dbu.QuotedStr(CodBarra))).ToString() != string.Empty;
        }

        public static bool InCotacao(string CodBarra)
        {
            return Global.Dados.db.SQL(string.Format(SqlVerificaCotacao, Global.Dados.dbu.QuotedStr(CodBarra))).ToString() != string.Empty;
        }

        public static clsInfoProdutos PesquisaProduto(string CodBarra)
        {
            //Encontrapara pesquisa de produtos que já estão na tabela
            clsInfoProdutos Produto = new clsInfoProdutos();
            // The dataset is expected to hold at most one product row for the barcode. When none
            // is found, the returned product keeps its default field values.
            DataSet ds = Global.Dados.db.AsDataset(string.Format(SqlProdutosAtuais,Global.Dados.dbu.QuotedStr(CodBarra)),"CDPRODUTOS");
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    Produto.CodBarra = Draberix.Class.ConvertValue.ToString("CODBARRA", ds);
                    Produto.Descricao = Draberix.Class.ConvertValue.ToString("DESCRICAO", ds);
                }
            }
            return Produto;
        }

        public static List<clsInfoPedidos> PesquisaPedidos(string CodBarra)
        {
            List<clsInfoPedidos> Pedidos = new List<clsInfoPedidos>();
            // Fields are read by row index i, so each dataset row becomes one clsInfoPedidos in
            // query order. An empty result gives an empty list, never null.
            DataSet ds = Global.Dados.db.AsDataset(string.Format(SqlInfoPedidos, Global.Dados.dbu.QuotedStr(CodBarra)), "CDPEDCOMPRA");
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        clsInfoPedidos Pedido = new clsInfoPedidos();
                        Pedido.Codigo = Draberix.Class.ConvertValue.ToInt("CODPEDCOMPRA", i, ds);
                        Pedido.RazaoSocial = Draberix.Class.ConvertValue.ToString("RAZAOSOCIAL", i, ds);
                        Pedido.DataEmissao = Draberix.Class.ConvertValue.ToString("DTEMISSAO", i, ds);
                        Pedido.DataEntrega = Draberix.Class.ConvertValue.ToString("DTENTREGA", i, ds);
                        Pedido.ValorTotal = Draberix.Class.ConvertValue.ToDecimal("VLRTOTAL", i, ds);
                        Pedidos.Add(Pedido);
                    }
                }
            }
            return Pedidos;
        }

        public static List<clsInfoCotacoes> PesquisaCotacoes(string CodBarra)
        {
            List<clsInfoCotacoes> Cotacoes = new List<clsInfoCotacoes>();
            // Same row-by-row mapping as PesquisaPedidos, keeping only the quotation code and
            // date.
            DataSet ds = Global.Dados.db.AsDataset(string.Format(SqlInfoCotacoes, Global.Dados.dbu.QuotedStr(CodBarra)), "CDCOTACAO");
            if (ds.Tables.Count > 0)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                    {
                        clsInfoCotacoes Cotacao = new clsInfoCotacoes();
                        Cotacao.Codigo = Draberix.Class.ConvertValue.ToInt("CODCOTACAO", i, ds);
                        Cotacao.DtCotacao = Draberix.Class.ConvertValue.ToString("DTCOTACAO", i, ds);
                        Cotacoes.Add(Cotacao);
                    }
                }
            }
            return Cotacoes;
        }

        /// <summary>
        /// Builds a single query for all barcodes by joining one SqlProdutosAtuais select per
        /// barcode with UNION ALL. A null array gives an empty list without touching the database.
        /// </summary>
        public static List<clsInfoProdutos> PesquisaProdutosAtuais(string[] CodBarras)
        {
            List<clsInfoProdutos> Produtos = new List<clsInfoProdutos>();
            DataSet ds = new DataSet();
            //Encontrapara pesquisa de produtos que já estão na tabela
            string strSql = "";
            if (CodBarras != null)
            {
                for (int i = 0; i <= CodBarras.Length - 1; i++)
                {
                    // " UNION ALL\n " is appended to the quoted value, so it lands at {0} before
                    // the template's own trailing space. Each piece therefore ends with the 13
                    // characters " UNION ALL\n  ".
                    strSql += string.Format(SqlProdutosAtuais, Global.Dados.dbu.QuotedStr(CodBarras[i]) + " UNION ALL\n ");
                }

                // Cutting the last 12 characters removes "UNION ALL\n  " but keeps the space
                // before it. For barcodes A and B this leaves "... = 'A' UNION ALL\n  SELECT ... =
                // 'B' ". The Trim check skips the cut when the array is empty.
                if (strSql.Trim() != string.Empty)
                    strSql = strSql.Substring(0, strSql.Length - 12);

                ds = Global.Dados.db.AsDataset(strSql,"CDPRODUTOS");
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            for (int i = 0; i <= ds.Tables[0].Rows.Count - 1; i++)
                            {
                                clsInfoProdutos Produto = new clsInfoProdutos();
                                Produto.CodBarra = Draberix.Class.ConvertValue.ToString("CODBARRA", i, ds);
                                Produto.Descricao = Draberix.Class.ConvertValue.ToString("DESCRICAO", i, ds);
                                Produtos.Add(Produto);
                            }
                        }
                    }
                }
            }

            return Produtos;
        }

        public static void InfoProdCompra(string CodBarra, VELRIVEX.TipoInfoProdCompraEnum Tipo)
        {
            InfoProdCompra(CodBarra, null, Tipo);
        }

        /// <summary>
        /// All three checks always run and each one queries independently. For example, a barcode
        /// that has no open order or quotation but is in CodBarras still opens the dialog, with
        /// empty order and quotation lists.
        /// </summary>
        public static void InfoProdCompra(string CodBarra, string[] CodBarras, VELRIVEX.TipoInfoProdCompraEnum Tipo)
        {
            bool blnInPedido = InPedido(CodBarra);
            bool blnInCotacao = InCotacao(CodBarra);
            bool blnPedCotAtual = PedCotAtual(CodBarra, CodBarras);

            if (blnInCotacao | blnInPedido | blnPedCotAtual)
            {
                //Chamar a pesquisa e abrir a janela informativa quando algumas das condições acima for positiva
                clsInfoProdutos Produto = PesquisaProduto(CodBarra);
                List<clsInfoPedidos> Pedidos = PesquisaPedidos(CodBarra);
                List<clsInfoCotacoes> Cotacoes = PesquisaCotacoes(CodBarra);
                // ProdutosAtuais reloads every barcode in CodBarras, not just CodBarra, so the
                // dialog can list all products currently being entered.
                List<clsInfoProdutos> ProdutosAtuais = PesquisaProdutosAtuais(CodBarras);

                // The list-membership flag is what the form receives as blnDuplicouProduto.
                MostraForm(Tipo, Produto, Pedidos, Cotacoes, ProdutosAtuais, blnPedCotAtual);
            }
        }

        public static void MostraForm(TipoInfoProdCompraEnum Tipo, clsInfoProdutos InfoProdutos, List<clsInfoPedidos> InfoPedidos, List<clsInfoCotacoes> InfoCotacoes, List<clsInfoProdutos> InfoProdutosAtuais, bool blnDuplicou)
        {
            frmInfoProdCompra frm = new frmInfoProdCompra();
            try
            {
                frm.TipoInfoProd = Tipo;
                // The labels show the barcode and description as read back from CDPRODUTOS, not
                // the CodBarra argument.
                frm.lblCodBarra.Text = InfoProdutos.CodBarra;
                frm.lblDescricaoProduto.Text = InfoProdutos.Descricao;

                if (InfoPedidos.Count > 0)
                {
                    for (int i = 0; i <= InfoPedidos.Count - 1; i++)
                    {
                        frm.arrInfoPedidos.Add(InfoPedidos[i]);
                    }
                }

                if (InfoCotacoes.Count > 0)
                {
                    for (int i = 0; i <= InfoCotacoes.Count - 1; i++)
                    {
                        frm.arrInfoCotacoes.Add(InfoCotacoes[i]);
                    }
                }

                if (InfoProdutosAtuais.Count > 0)
                {
                    for (int i = 0; i <= InfoProdutosAtuais.Count - 1; i++)
                    {
                        frm.arrInfoProdutos.Add(InfoProdutosAtuais[i]);
                    }
                }

                frm.blnDuplicouProduto = blnDuplicou;
                // strCodBarra is taken from the label text after it has been set above, trimmed of
                // surrounding spaces.
                frm.strCodBarra = frm.lblCodBarra.Text.Trim();

                // The dialog is modal, so the caller of InfoProdCompra is blocked until the user
                // closes it.
                frm.ShowDialog();
            }
            finally
            {
                // Disposing in finally releases the form even when filling its fields or showing
                // it throws.
                frm.Dispose();
            }
        }
    }
}
