/*
 * Creates and updates a Group for a company, taking a token each time, and Create returns the
 * Group.
 */
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Infrastructure
{
    public interface IGroupService
    {
        Task<Group> Create(string token, string companyId, Group group);
        Task Update (string token, string companyId, Group group);
    }
}
