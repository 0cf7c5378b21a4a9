namespace VELRIVEX
{
    /// <summary>
    /// Documento que está sendo digitado quando a informação do produto é mostrada.
    /// </summary>
    public enum TipoInfoProdCompraEnum
    {
        PedidoCompra,
        Cotacao
    }

    public class clsInfoProdutos
    {
        public string CodBarra { get; set; } = "";
        public string Descricao { get; set; } = "";
    }

    public class clsInfoPedidos
    {
        public int Codigo { get; set; }
        public string RazaoSocial { get; set; } = "";
        public string DataEmissao { get; set; } = "";
        public string DataEntrega { get; set; } = "";
        public decimal ValorTotal { get; set; }
    }

    public class clsInfoCotacoes
    {
        public int Codigo { get; set; }
        public string DtCotacao { get; set; } = "";
    }
}
