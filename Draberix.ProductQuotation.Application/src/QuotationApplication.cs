/*
 * Maps quotation commands, items included, to the domain Quotation and hands them to the quotation
 * service with the token and company id; creation and listing map the service's Quotation back to
 * result types.
 */
using AutoMapper;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Core.Enums;
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application
{
    public class QuotationApplication : IQuotationApplication
    {
        private readonly IQuotationService _quotationService;
        private readonly IMapper _mapper;

        public QuotationApplication( IQuotationService quotationService, IMapper mapper )
        {
            _quotationService = quotationService;
            _mapper = mapper;
        }

        /// <summary>
        /// Item commands map to QuotationItem and back to QuotationItemCreateResult, so each result
        /// item carries its product's IntegrationId.
        /// </summary>
        public async Task<QuotationCreateResult> Create( string token, string companyId, QuotationCreateCommand command )
        {
            Quotation quotation = _mapper.Map<Quotation>( command );
            Quotation result = await _quotationService.Create( token, companyId, quotation );
            return _mapper.Map<QuotationCreateResult>( result );
        }

        public async Task Update( string token, string companyId, QuotationUpdateCommand command )
        {
            Quotation quotation = _mapper.Map<Quotation>( command );
            await _quotationService.Update( token, companyId, quotation );
        }

        /// <summary>
        /// Returns one QuotationListResult, mapped from the single Quotation the service returns
        /// for the given integration id and status.
        /// </summary>
        public async Task<QuotationListResult> List( string token, string companyId, string quotationIntegrationId, QuotationStatus quotationStatus )
        {
            Quotation quotation = await _quotationService.List( token, companyId, quotationIntegrationId, quotationStatus );
            return _mapper.Map<QuotationListResult>( quotation );
        }
    }
}
