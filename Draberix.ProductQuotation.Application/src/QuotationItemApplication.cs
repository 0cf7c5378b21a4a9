/*
 * Updates and deletes quotation items: Update maps the command to a domain QuotationItem before
 * calling the item service, while Delete forwards the integration id unchanged.
 */
using AutoMapper;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application
{
    public class QuotationItemApplication : IQuotationItemApplication
    {
        private readonly IQuotationItemService _quotationItemService;
        private readonly IMapper _mapper;

        public QuotationItemApplication( IQuotationItemService quotationItemService, IMapper mapper )
        {
            _quotationItemService = quotationItemService;
            _mapper = mapper;
        }

        public async Task Update( string token, string companyId, QuotationItemUpdateCommand command )
        {
            // The nested ProductQuotationItemUpdateCommand becomes the item's Product through the
            // Product map declared for it.
            QuotationItem quotationItem = _mapper.Map<QuotationItem>( command );
            await _quotationItemService.Update( token, companyId, quotationItem );
        }

        /// <summary>
        /// No mapping or checks here; an empty or null id goes to the service as is.
        /// </summary>
        public async Task Delete( string token, string companyId, string integrationId )
        {
            await _quotationItemService.Delete( token, companyId, integrationId );
        }
    }
}
