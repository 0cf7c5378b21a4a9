/*
 * Returns the created quotation's id with one result per item, each carrying its own
 * IntegrationId.
 */
using System.Collections.Generic;

namespace Draberix.ProductQuotation.Application.Dtos.Results
{
    public class QuotationCreateResult : BaseIntegrationResult
    {
        public string QuotationId { get; set; }

        public List<QuotationItemCreateResult> Items { get; set; }
    }
}
