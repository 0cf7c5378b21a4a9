/*
 * Returns the created payment term's PaymentTermId alongside its inherited IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class PaymentTermCreateResult : BaseIntegrationResult
    {
        public string PaymentTermId { get; set; }
    }
}
