/*
 * Returns the created supplier's SupplierId alongside its inherited IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class SupplierCreateResult : BaseIntegrationResult
    {
        public string SupplierId { get; set; }
    }
}
