/*
 * Fetches a quotation's offers from the offer service by integration id and status and maps them
 * to a list of QuotationOfferListResult.
 */
using AutoMapper;
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Core.Enums;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application
{
    public class QuotationOfferApplication : IQuotationOfferApplication
    {
        private readonly IQuotationOfferService _quotationOfferService;
        private readonly IMapper _mapper;

        public QuotationOfferApplication( IQuotationOfferService quotationOfferService, IMapper mapper )
        {
            _quotationOfferService = quotationOfferService;
            _mapper = mapper;
        }

        public async Task<List<QuotationOfferListResult>> List( string token, string companyId, string quotationIntegrationId, QuotationStatus quotationStatus )
        {
            // AutoMapper maps the returned collection element by element; by default a null
            // collection becomes an empty list.
            var offer = await _quotationOfferService.List( token, companyId, quotationIntegrationId, quotationStatus );
            return _mapper.Map<List<QuotationOfferListResult>>( offer );
        }
    }
}
