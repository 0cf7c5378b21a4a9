/*
 * Result of product creation: its id plus IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class ProductCreateResult : BaseIntegrationResult
    {
        public string ProductId { get; set; }
    }
}
