/*
 * Provides supplier create and update, and its command types come from the Dtos.Commands
 * namespace, not from Application.Commands.
 */
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Results;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface ISupplierApplication
    {
        Task<SupplierCreateResult> Create(string token, string companyId, SupplierCreateCommand command);
        Task Update(string token, string companyId, SupplierUpdateCommand command);
    }
}
