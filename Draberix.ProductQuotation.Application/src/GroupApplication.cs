/*
 * Maps a group command to the domain Group through AutoMapper and passes it, with the caller's
 * token and company, to the group service; for creation, the returned group is mapped back to a
 * result.
 */
using AutoMapper;
using Draberix.ProductQuotation.Application.Dtos.Commands;
using Draberix.ProductQuotation.Application.Infrastructure;
using Draberix.ProductQuotation.Application.Dtos.Results;
using Draberix.ProductQuotation.Application.Services;
using Draberix.ProductQuotation.Domain.Models;
using System.Threading.Tasks;

namespace Draberix.ProductQuotation.Application
{
    public class GroupApplication : IGroupApplication
    {
        private readonly IGroupService _groupService;
        private readonly IMapper _mapper;

        public GroupApplication( IGroupService groupService, IMapper mapper )
        {
            _groupService = groupService;
            _mapper = mapper;
        }

        /// <summary>
        /// The result is built from the Group the service returns, not from the command, so values
        /// the service fills in reach the caller.
        /// </summary>
        public async Task<GroupCreateResult> Create( string token, string companyId, GroupCreateCommand command )
        {
            Group group = _mapper.Map<Group>( command );
            Group result = await _groupService.Create( token, companyId, group );
            return _mapper.Map<GroupCreateResult>( result );
        }

        /// <summary>
        /// Completes with no value; errors from the service propagate to the caller.
        /// </summary>
        public async Task Update( string token, string companyId, GroupUpdateCommand command )
        {
            Group group = _mapper.Map<Group>( command );
            await _groupService.Update( token, companyId, group );
        }
    }
}
