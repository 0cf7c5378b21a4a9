/*
 * Quotation creation result: ids plus per-item results naming each product's IntegrationId.
 */
using System.Collections.Generic;

namespace Draberix.ProductQuotation.Application.Results
{
    public class QuotationCreateResult : BaseIntegrationResult
    {
        public string QuotationId { get; set; }
        public List<QuotationItemCreateResult> Items { get; set; }
    }
}
