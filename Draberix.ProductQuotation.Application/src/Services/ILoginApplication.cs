/*
 * Logs a user into a company like ILoginService, but returns a LoginResult DTO instead of a bare
 * string.
 */
using Draberix.ProductQuotation.Application.Dtos.Results;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface ILoginApplication
    {
        Task<LoginResult> Login(string user, string password, string companyId);
    }
}
