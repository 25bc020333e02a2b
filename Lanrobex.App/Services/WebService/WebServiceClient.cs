/*
 * Sends membership operations to the /v1/Membership endpoints under the configured WebServiceURL.
 * Unlike WebService, every method here uses the throwing helpers GetAsync, DeleteAsync or
 * PostAsync. A reply of 400, 401 or 500 therefore becomes an HttpResponseErrorException, and
 * callers receive only the deserialized body.
 */
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Client;
using System;
using System.Threading.Tasks;

namespace Lanrobex.App.Services.WebService
{
    public class WebServiceClient : WebServiceBase, IWebServiceClient
    {
        public Task<ResultDto> CanDeleteMembershipAsync(Guid membershipId)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            // A read-only check sent with GET; the id goes in the query formatted "D", as
            // hyphenated 8-4-4-4-12 hex.
            var url = appConfigurationStatic.WebServiceURL + @$"/v1/Membership/CanDelete?membershipId={membershipId:D}";
            return GetAsync<ResultDto>(url);
        }

        public Task<ResultDto> DeleteMembershipAsync(Guid membershipId)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = appConfigurationStatic.WebServiceURL + @$"/v1/Membership/{membershipId:D}";
            return DeleteAsync<ResultDto>(url);
        }

        public Task<ResultDto> UpdateMembershipIsEnabledAsync(Guid membershipId, bool isEnabled)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            // The state change travels in a GET query. isEnabled is written by bool.ToString, so
            // the query ends in isEnabled=True or isEnabled=False.
            var url = appConfigurationStatic.WebServiceURL + @$"/v1/Membership/UpdateIsEnabled?membershipId={membershipId:D}&isEnabled={isEnabled}";
            return GetAsync<ResultDto>(url);
        }

        public Task<ResultDto> InsertOrUpdateMembershipChangeAsync(MembershipChangeDto membershipChangedDto)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = appConfigurationStatic.WebServiceURL + @"/v1/Membership";
            // The whole DTO is serialized to JSON by ToStringContent and sent as the POST body.
            return PostAsync<ResultDto>(url, membershipChangedDto);
        }

        public Task<ResultDto> ExtendMembershipsAsync(ExtendMembershipRequest request)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = appConfigurationStatic.WebServiceURL + @"/v1/Membership/Extend";
            return PostAsync<ResultDto>(url, request);
        }

        public Task<MembershipHistoryDetailsResponse> GetAllMembershipHistoryDetailsAsync(Guid membershipId)
        {
            var appConfigurationStatic = configurationService.GetStaticAppConfiguration();
            var url = appConfigurationStatic.WebServiceURL + @$"/v1/Membership/MembershipHistoryDetails?membershipId={membershipId:D}";
            // Status details are lost unless HttpResponseErrorException is caught; it is
            // constructed from the failed HttpResponse.
            return GetAsync<MembershipHistoryDetailsResponse>(url);
        }
    }
}
