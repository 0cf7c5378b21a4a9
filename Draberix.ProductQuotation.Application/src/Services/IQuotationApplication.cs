/*
 * Provides quotation create, update and list using DTOs. List takes a quotation integration id and
 * QuotationStatus and returns one QuotationListResult, just as IQuotationService.List returns one
 * Quotation.
 */
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Core.Enums;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface IQuotationApplication
    {
        Task<QuotationCreateResult> Create(string token, string companyId, QuotationCreateCommand command);
        Task Update(string token, string companyId, QuotationUpdateCommand command);
        Task<QuotationListResult> List(string token, string companyId, string quotationIntegrationId, QuotationStatus quotationStatus);
    }
}
