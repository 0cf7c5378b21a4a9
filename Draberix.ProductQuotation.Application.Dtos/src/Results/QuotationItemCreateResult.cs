/*
 * Result per quotation item, adding the referenced product's IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class QuotationItemCreateResult : BaseIntegrationResult
    {
        public string ProductIntegrationId { get; set; }
    }
}
