namespace Draberix.ProductQuotation.Domain.Models
{
    /// <summary>
    /// One product asked for in a quotation.
    /// </summary>
    public class QuotationItem
    {
        public string IntegrationId { get; set; }
        public string QuotationItemId { get; set; }
        public Product Product { get; set; }
    }
}
