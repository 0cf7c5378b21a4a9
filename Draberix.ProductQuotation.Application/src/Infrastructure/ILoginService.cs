/*
 * Logs a user in for a given company and asynchronously returns a string.
 */
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface ILoginService
    {
        Task<string> Login(string user, string password, string companyId);
    }
}
