/*
 * Provides product create and update using command DTOs instead of Product domain models, and
 * creation returns a ProductCreateResult DTO.
 */
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Results;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface IProductApplication
    {
        Task<ProductCreateResult> Create(string token, string companyId, ProductCreateCommand command);
        Task Update(string token, string companyId, ProductUpdateCommand command);
    }
}
