/*
 * Creates and updates a Supplier domain model for a company, with a token, and Create returns the
 * Supplier.
 */
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface ISupplierService
    {
        Task<Supplier> Create(string token, string companyId, Supplier supplier);
        Task Update (string token, string companyId, Supplier supplier);
    }
}
