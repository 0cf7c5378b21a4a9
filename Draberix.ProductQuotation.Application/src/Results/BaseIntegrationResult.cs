/*
 * Base result holding an IntegrationId, inherited by most result types here.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class BaseIntegrationResult
    {
        public string IntegrationId { get; set; }
    }
}
