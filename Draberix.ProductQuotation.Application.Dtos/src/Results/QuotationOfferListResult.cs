/*
 * One offer entry: nests supplier and product results, and refers to the payment form by
 * IntegrationId only.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class QuotationOfferListResult : BaseIntegrationResult
    {
        public SupplierResult Supplier { get; set; }

        public ProductResult Product { get; set; }

        public string Observation { get; set; }

        public bool Winner { get; set; }

        public string PaymentFormIntegrationId { get; set; }
    }
}
