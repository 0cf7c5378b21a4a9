/*
 * Supplier summary exposing name and email with the inherited IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class SupplierResult : BaseIntegrationResult
    {
        public string Name { get; set; }

        public string Email { get; set; }
    }
}
