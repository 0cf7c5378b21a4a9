/*
 * Creates and updates payment terms for a company, passing a token on each call, and Create
 * returns the PaymentTerm.
 */
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface IPaymentTermService
    {
        Task<PaymentTerm> Create(string token, string companyId, PaymentTerm paymentTerm);
        Task Update (string token, string companyId, PaymentTerm paymentTerm);
    }
}
