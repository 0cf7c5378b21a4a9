namespace Draberix.ProductQuotation.Domain.Models
{
    /// <summary>
    /// A supplier's offer for one product; Winner marks the chosen offer.
    /// </summary>
    public class QuotationOffer
    {
        public string IntegrationId { get; set; }
        public Supplier Supplier { get; set; }
        public Product Product { get; set; }
        public string Observation { get; set; }
        public bool Winner { get; set; }
        public string PaymentFormIntegrationId { get; set; }
    }
}
