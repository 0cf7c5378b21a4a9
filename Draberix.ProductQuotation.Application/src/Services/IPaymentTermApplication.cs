/*
 * Provides payment-term create and update using command DTOs rather than PaymentTerm domain
 * models, and creation returns a PaymentTermCreateResult.
 */
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Results;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface IPaymentTermApplication
    {
        Task<PaymentTermCreateResult> Create(string token, string companyId, PaymentTermCreateCommand command);
        Task Update(string token, string companyId, PaymentTermUpdateCommand command);
    }
}
