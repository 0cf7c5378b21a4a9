/*
 * Returns the created group's GroupId alongside its inherited IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class GroupCreateResult : BaseIntegrationResult
    {
        public string GroupId { get; set; }
    }
}
