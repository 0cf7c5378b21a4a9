/*
 * Result of group creation: the group id plus its IntegrationId.
 */
namespace Draberix.ProductQuotation.Application.Results
{
    public class GroupCreateResult : BaseIntegrationResult
    {
        public string GroupId { get; set; }
    }
}
