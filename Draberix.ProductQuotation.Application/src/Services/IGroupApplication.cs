/*
 * Provides group create and update like IGroupService, but takes command DTOs instead of domain
 * Group models, and creation returns a GroupCreateResult.
 */
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Dtos.Results;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application.Services
{
    public interface IGroupApplication
    {
        Task<GroupCreateResult> Create(string token, string companyId, GroupCreateCommand command);
        Task Update (string token, string companyId, GroupUpdateCommand command);
    }
}
