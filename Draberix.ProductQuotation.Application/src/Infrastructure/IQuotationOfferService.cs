/*
 * Lists the offers of one quotation, found by its integration id and filtered by QuotationStatus,
 * for a company using a token.
 */
using Draberix.ProductQuotation.Core.Enums;
using Draberix.ProductQuotation.Domain.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface IQuotationOfferService
    {
        Task<List<QuotationOffer>> List(string token, string companyId, string quotationIntegrationId, QuotationStatus quotationStatus);
    }
}
