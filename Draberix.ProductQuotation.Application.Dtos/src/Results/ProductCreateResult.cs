/*
 * Returns the created product's ProductId alongside its inherited IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class ProductCreateResult : BaseIntegrationResult
    {
        public string ProductId { get; set; }
    }
}
