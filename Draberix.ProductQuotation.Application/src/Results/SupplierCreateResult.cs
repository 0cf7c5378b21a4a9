/*
 * Result of supplier creation: its id plus IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class SupplierCreateResult : BaseIntegrationResult
    {
        public string SupplierId { get; set; }
    }
}
