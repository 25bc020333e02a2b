/*
 * Declares server calls for client memberships: enabling or disabling, a delete check, deletion,
 * inserting or updating a change, extending, and fetching history details. Most return a
 * ResultDto; the history call returns its own response type.
 */
using Lanrobex.Application.Responses;
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Responses.Client;

namespace Lanrobex.App.Services.WebService
{
    public interface IWebServiceClient
    {
        Task<ResultDto> UpdateMembershipIsEnabledAsync(Guid membershipId, bool isEnabled);
        Task<ResultDto> CanDeleteMembershipAsync(Guid membershipId);
        Task<ResultDto> DeleteMembershipAsync(Guid membershipId);
        Task<ResultDto> InsertOrUpdateMembershipChangeAsync(MembershipChangeDto membershipChangedDto);
        Task<ResultDto> ExtendMembershipsAsync(ExtendMembershipRequest request);
        Task<MembershipHistoryDetailsResponse> GetAllMembershipHistoryDetailsAsync(Guid membershipId);
    }
}
