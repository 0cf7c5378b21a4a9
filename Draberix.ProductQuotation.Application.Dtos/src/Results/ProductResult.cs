/*
 * Product data returned to callers, identified by the inherited IntegrationId and referring to its
 * group by GroupIntegrationId rather than a nested object.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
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
