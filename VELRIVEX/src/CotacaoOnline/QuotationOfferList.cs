/*
 * Flat row type for an offers grid: one supplier's offer for one product, with price, quantity,
 * payment form and whether the offer won.
 */
namespace VELRIVEX.CotacaoOnline
{
    /// <summary>
    /// Linha da grade de ofertas da CotaFácil.
    /// </summary>
    public class QuotationOfferList
    {
        public string SupplierIntegrationId { get; set; }
        public string SupplierName { get; set; }
        public string SupplierEmail { get; set; }
        public string ProductIntegrationId { get; set; }
        public string ProductDescription { get; set; }
        public string ProductBarCode { get; set; }
        public decimal ProductPrice { get; set; }
        public decimal ProductQuantity { get; set; }
        public string Observation { get; set; }
        public string PaymentFormIntegrationId { get; set; }
        public int PaymentFormId { get; set; }
        public string PaymentFormDescription { get; set; }
        public bool Winner { get; set; }
        /// <summary>
        /// Read-only display text for the grid: "Sim" when Winner is true and "Não" otherwise.
        /// </summary>
        public string WinnerStr => Winner ? "Sim" : "Não";
    }
}
