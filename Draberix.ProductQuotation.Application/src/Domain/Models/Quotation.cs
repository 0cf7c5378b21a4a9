using Draberix.ProductQuotation.Core.Enums;
using System;
using System.Collections.Generic;

namespace Draberix.ProductQuotation.Domain.Models
{
    /// <summary>
    /// A quotation with its items; QuotationId is the caller's own key.
    /// </summary>
    public class Quotation
    {
        public string IntegrationId { get; set; }
        public string QuotationId { get; set; }
        public DateTime Date { get; set; }
        public string QuotationCode { get; set; }
        public QuotationStatus Status { get; set; }
        public List<QuotationItem> Items { get; set; }
    }
}
