namespace Draberix.ProductQuotation.Domain.Models
{
    /// <summary>
    /// A payment term; Weight is its number of instalments.
    /// </summary>
    public class PaymentTerm
    {
        public string IntegrationId { get; set; }
        public string PaymentTermId { get; set; }
        public string Description { get; set; }
        public int Weight { get; set; }
    }
}
