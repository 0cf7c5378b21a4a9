/*
 * Deletes a quotation item by integration id or updates it from a full model, and neither call
 * returns data.
 */
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface IQuotationItemService
    {
        Task Delete(string token, string companyId, string integrationId);
        Task Update(string token, string companyId, QuotationItem quotationItem);
    }
}
