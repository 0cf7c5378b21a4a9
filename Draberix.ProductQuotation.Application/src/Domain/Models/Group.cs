namespace Draberix.ProductQuotation.Domain.Models
{
    /// <summary>
    /// A product group; GroupId is the caller's own key, IntegrationId the platform's.
    /// </summary>
    public class Group
    {
        public string IntegrationId { get; set; }
        public string GroupId { get; set; }
        public string Description { get; set; }
    }
}
