/*
 * Base for result types, giving each an IntegrationId property.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class BaseIntegrationResult
    {
        public string IntegrationId { get; set; }
    }
}
