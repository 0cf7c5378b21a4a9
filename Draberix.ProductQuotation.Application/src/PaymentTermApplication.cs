/*
 * Maps payment term commands to the domain PaymentTerm and calls the payment term service with the
 * token and company id; on creation, the service's returned term is mapped to a result.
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
    public class PaymentTermApplication : IPaymentTermApplication
    {
        private readonly IPaymentTermService _paymentTermService;
        private readonly IMapper _mapper;

        public PaymentTermApplication( IPaymentTermService paymentTermService, IMapper mapper )
        {
            _paymentTermService = paymentTermService;
            _mapper = mapper;
        }

        /// <summary>
        /// The result comes from the returned PaymentTerm, so values the service fills in appear in
        /// it.
        /// </summary>
        public async Task<PaymentTermCreateResult> Create( string token, string companyId, PaymentTermCreateCommand command )
        {
            PaymentTerm paymentTerm = _mapper.Map<PaymentTerm>( command );
            PaymentTerm result = await _paymentTermService.Create( token, companyId, paymentTerm );
            return _mapper.Map<PaymentTermCreateResult>( result );
        }

        /// <summary>
        /// Update has no result; exceptions from mapping or the service reach the caller.
        /// </summary>
        public async Task Update( string token, string companyId, PaymentTermUpdateCommand command )
        {
            PaymentTerm paymentTerm = _mapper.Map<PaymentTerm>( command );
            await _paymentTermService.Update( token, companyId, paymentTerm );
        }
    }
}
