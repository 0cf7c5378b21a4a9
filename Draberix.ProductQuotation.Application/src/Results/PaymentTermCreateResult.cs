/*
 * Result of payment term creation: its id plus IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class PaymentTermCreateResult : BaseIntegrationResult
    {
        public string PaymentTermId { get; set; }
    }
}
