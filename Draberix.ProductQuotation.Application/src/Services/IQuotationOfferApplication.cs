/*
 * Lists the offers of one quotation, filtered by QuotationStatus, as a list of
 * QuotationOfferListResult DTOs for a company.
 */
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Core.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface IQuotationOfferApplication
    {
        Task<List<QuotationOfferListResult>> List(string token, string companyId, string quotationIntegrationId, QuotationStatus quotationStatus);
    }
}
