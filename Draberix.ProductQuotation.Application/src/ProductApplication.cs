/*
 * Turns product commands into domain Product objects and sends them, with the token and company
 * id, to the product service; a created product is mapped back to a result.
 */
using AutoMapper;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application
{
    public class ProductApplication : IProductApplication
    {
        private readonly IProductService _productService;
        private readonly IMapper _mapper;

        public ProductApplication( IProductService productService, IMapper mapper )
        {
            _productService = productService;
            _mapper = mapper;
        }

        /// <summary>
        /// The returned ProductCreateResult is mapped from the service result, not the command, so
        /// it carries values the service set.
        /// </summary>
        public async Task<ProductCreateResult> Create( string token, string companyId, ProductCreateCommand command )
        {
            Product product = _mapper.Map<Product>( command );
            Product result = await _productService.Create( token, companyId, product );
            return _mapper.Map<ProductCreateResult>( result );
        }

        /// <summary>
        /// Update returns nothing; the awaited service call lets its exceptions reach the caller.
        /// </summary>
        public async Task Update( string token, string companyId, ProductUpdateCommand command )
        {
            Product product = _mapper.Map<Product>( command );
            await _productService.Update( token, companyId, product );
        }
    }
}
