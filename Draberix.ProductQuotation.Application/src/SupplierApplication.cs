/*
 * Maps supplier commands to the domain Supplier and calls the supplier service with the token and
 * company id; for creation, the returned supplier is mapped to a result.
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
    public class SupplierApplication : ISupplierApplication
    {
        private readonly ISupplierService _supplierService;
        private readonly IMapper _mapper;

        public SupplierApplication( ISupplierService supplierService, IMapper mapper )
        {
            _supplierService = supplierService;
            _mapper = mapper;
        }

        /// <summary>
        /// Mapping from the Supplier the service returns, rather than from the command, lets values
        /// it filled in reach the result.
        /// </summary>
        public async Task<SupplierCreateResult> Create( string token, string companyId, SupplierCreateCommand command )
        {
            Supplier supplier = _mapper.Map<Supplier>( command );
            Supplier result = await _supplierService.Create( token, companyId, supplier );
            return _mapper.Map<SupplierCreateResult>( result );
        }

        /// <summary>
        /// Update returns no value; mapping or service errors surface to the caller.
        /// </summary>
        public async Task Update( string token, string companyId, SupplierUpdateCommand command )
        {
            Supplier supplier = _mapper.Map<Supplier>( command );
            await _supplierService.Update( token, companyId, supplier );
        }
    }
}
