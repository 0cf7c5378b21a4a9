/*
 * Product data returned inside a quotation offer, keyed by IntegrationId and linked to its group
 * through GroupIntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class ProductResult : BaseIntegrationResult
    {
        public string Description { get; set; }
        public string BarCode { get; set; }
        public string Unit { get; set; }
        public decimal Price { get; set; }
        public decimal Quantity { get; set; }
        public string GroupIntegrationId { get; set; }
    }
}
