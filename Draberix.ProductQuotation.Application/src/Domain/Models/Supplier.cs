/*
 * Plain data holder for a supplier invited to quote: identity, document, address and contact
 * fields plus the ids of the groups it supplies. Nothing here validates or defaults any value.
 */
using Draberix.ProductQuotation.Application.Dtos.Enums;
using System.Collections.Generic;

namespace Draberix.ProductQuotation.Domain.Models
{
    /// <summary>
    /// A supplier invited to quote; GroupIntegrationIds names the groups it supplies.
    /// </summary>
    public class Supplier
    {
        public string IntegrationId { get; set; }
        public string SupplierId { get; set; }
        public string Name { get; set; }
        public string TradingName { get; set; }
        public DocumentType DocumentType { get; set; }
        public string Document { get; set; }
        public string Address { get; set; }
        public string AddressNumber { get; set; }
        public string Neighborhood { get; set; }
        public string City { get; set; }
        public string State { get; set; }
        public string CellPhone { get; set; }
        public string Telephone { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Null until assigned, so callers that iterate it must allow for that.
        /// </summary>
        public List<string> GroupIntegrationIds { get; set; }
    }
}
