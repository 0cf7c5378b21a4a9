/*
 * Creates and updates a Product for a company, with a token on each call, and Create returns the
 * Product.
 */
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface IProductService
    {
        Task<Product> Create(string token, string companyId, Product product);
        Task Update (string token, string companyId, Product product);
    }
}
