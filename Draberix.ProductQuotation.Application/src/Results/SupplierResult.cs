/*
 * Supplier summary with name, email and IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class SupplierResult : BaseIntegrationResult
    {
        public string Name { get; set; }
        public string Email { get; set; }
    }
}
