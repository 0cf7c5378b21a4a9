namespace Draberix.ProductQuotation.Domain.Models
{
    /// <summary>
    /// A product; inside an offer, Price and Quantity are the offered ones.
    /// </summary>
    public class Product
    {
        public string IntegrationId { get; set; }
        public string ProductId { get; set; }
        public string Description { get; set; }
        public string BarCode { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public decimal Quantity { get; set; }
        public string GroupIntegrationId { get; set; }
    }
}
