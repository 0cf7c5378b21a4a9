/*
 * Creates and updates quotations for a company using a token. List returns a single Quotation for
 * the given integration id and status, not a collection.
 */
using Draberix.ProductQuotation.Core.Enums;
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface IQuotationService
    {
        Task<Quotation> Create(string token, string companyId, Quotation quotation);
        Task Update(string token, string companyId, Quotation quotation);
        Task<Quotation> List(string token, string companyId, string integrationId, QuotationStatus quotationStatus);
    }
}
