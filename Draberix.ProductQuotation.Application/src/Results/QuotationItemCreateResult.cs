/*
 * Created quotation item's IntegrationId, with its product's IntegrationId flattened in.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class QuotationItemCreateResult : BaseIntegrationResult
    {
        public string ProductIntegrationId { get; set; }
    }
}
