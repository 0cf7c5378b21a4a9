/*
 * Deletes a quotation item by integration id or updates it from a QuotationItemUpdateCommand, and
 * neither call returns data.
 */
using Draberix.ProductQuotation.Application.Dtos.Commands;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface IQuotationItemApplication
    {
        Task Delete(string token, string companyId, string integrationId);
        Task Update(string token, string companyId, QuotationItemUpdateCommand command);
    }
}
