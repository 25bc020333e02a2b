/*
 * Calls the organisation-data endpoints of the web service: images, reservation configuration,
 * levels, locations, offers, activities, payment modes, closures and a full organisation reset.
 * Each method reads the base WebServiceURL from the static configuration on every call, appends a
 * "/v1/..." route, and hands the request to a WebServiceBase helper. Resources are removed with
 * DELETE on "{route}/{id}", inserted or updated by POSTing the DTO as the body, and checks and
 * enable toggles use GET with query parameters. Ids use the "D" format of 32 hex digits in
 * hyphenated groups without braces, and booleans interpolate as "True" or "False".
 */
using Lanrobex.Application.Requests.OrganisationData;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.OrganisationData;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading.Tasks;

namespace Lanrobex.App.Services.WebService;

public class WebServiceOrganisationData : WebServiceBase, IWebServiceOrganisationData
{
    public Task<ResultDto> DeleteOrganisationImageAsync(Guid organisationImageId)
    {
        // The id is placed in the path, so the request has no body.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/OrganisationImage/{organisationImageId:D}";
        // The helper's task is returned directly without awaiting; the result type matches the
        // other methods here.
        return DeleteAsync<ResultDto>(url);
    }

    public Task<ResultDto> InsertOrUpdateOrganisationImageAsync(OrganisationImageDto organisationImageDto)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/OrganisationImage";
        // One POST route serves both insert and update; the DTO itself is sent as the body.
        return PostAsync<ResultDto>(url, organisationImageDto);
    }

    public Task<ResultDto> UpdateReservationConfigurationAsync(ReservationConfigurationDto reservationConfigurationDto)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/ReservationConfiguration";
        // This resource has no id in the path and no delete here; the whole configuration DTO is
        // posted.
        return PostAsync<ResultDto>(url, reservationConfigurationDto);
    }

    public Task<ResultDto> DeleteLevelAsync(Guid levelId)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Level/{levelId:D}";
        return DeleteAsync<ResultDto>(url);
    }

    public Task<ResultDto> CanUpdateLevelIsEnabledAsync(Guid levelId, bool isEnabled)
    {
        // A GET carrying the level id and the requested flag in the query string, for example
        // "levelId=…&isEnabled=False"; the reply comes back as a ResultDto.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Level/CanUpdateIsEnabled?levelId={levelId:D}&isEnabled={isEnabled}";
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> InsertOrUpdateLevelAsync(LevelDto level)
    {
        // Posts the level DTO as the body to the same route used for both insert and update.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Level";
        return PostAsync<ResultDto>(url, level);
    }

    public Task<ResultDto> UpdateLevelIsEnabledAsync(Guid levelId, bool isEnabled)
    {
        // The state change is sent as a GET with the new flag in the query string, not as a POST
        // body; the call shape matches CanUpdateLevelIsEnabledAsync.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Level/UpdateIsEnabled?levelId={levelId:D}&isEnabled={isEnabled}";
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> CanDeleteLevelAsync(Guid levelId)
    {
        // Only the id goes in the query; the route differs from DeleteLevelAsync, which puts the
        // id in the path.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Level/CanDelete?levelId={levelId:D}";
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> DeleteLocationAsync(Guid locationId)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Location/{locationId:D}";
        return DeleteAsync<ResultDto>(url);
    }

    public Task<ResultDto> InsertOrUpdateLocationAsync(LocationDto location)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Location";
        return PostAsync<ResultDto>(url, location);
    }

    public Task<ResultDto> UpdateLocationIsEnabledAsync(Guid locationId, bool isEnabled)
    {
        // Uses the same GET-with-query pattern as the level toggle, under the location route and
        // with a locationId parameter.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Location/UpdateIsEnabled?locationId={locationId:D}&isEnabled={isEnabled}";
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> DeleteOfferAsync(Guid offerId)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Offer/{offerId:D}";
        return DeleteAsync<ResultDto>(url);
    }

    public Task<ResultDto> InsertOrUpdateOfferWithActivitiesAsync(InsertUpdateOfferWithActivitiesRequest request)
    {
        // The request object, which carries the offer and its activities together, is posted whole
        // to the offer route.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Offer";
        return PostAsync<ResultDto>(url, request);
    }

    public Task<ResultDto> UpdateOfferIsEnabledAsync(Guid offerId, bool isEnabled)
    {
        // The offer toggle follows the same GET pattern, with offerId and isEnabled in the query.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Offer/UpdateIsEnabled?offerId={offerId:D}&isEnabled={isEnabled}";
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> CanDeleteActivityAsync(Guid activityId)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Activity/CanDelete?activityId={activityId:D}";
        // Unlike levels, activities have no CanUpdateIsEnabled counterpart here; only a deletion
        // check and the toggle exist.
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> InsertOrUpdateActivityAsync(ActivityDto activity)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Activity";
        return PostAsync<ResultDto>(url, activity);
    }

    public Task<ResultDto> DeleteActivityAsync(Guid activityId)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Activity/{activityId:D}";
        return DeleteAsync<ResultDto>(url);
    }

    public Task<ResultDto> UpdateActivityIsEnabledAsync(Guid activityId, bool isEnabled)
    {
        // The activity toggle is another GET with both values in the query string.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Activity/UpdateIsEnabled?activityId={activityId:D}&isEnabled={isEnabled}";
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> DeletePaymentModeAsync(Guid paymentModeId)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/PaymentMode/{paymentModeId:D}";
        return DeleteAsync<ResultDto>(url);
    }

    public Task<ResultDto> InsertOrUpdatePaymentModeAsync(PaymentModeDto paymentMode)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/PaymentMode";
        return PostAsync<ResultDto>(url, paymentMode);
    }

    public Task<ResultDto> UpdatePaymentModeIsEnabledAsync(Guid paymentModeId, bool isEnabled)
    {
        // The payment-mode toggle follows the same pattern, with a paymentModeId parameter.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/PaymentMode/UpdateIsEnabled?paymentModeId={paymentModeId:D}&isEnabled={isEnabled}";
        return GetAsync<ResultDto>(url);
    }

    public Task<ResultDto> InsertOrUpdateClosureAsync(InsertUpdateClosureRequest request)
    {
        // Closures are posted as a request object rather than a DTO, and they have no enable
        // toggle or deletion check here.
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + "/v1/Closure";
        return PostAsync<ResultDto>(url, request);
    }

    /// <summary>
    /// This method awaits, so an exception thrown while building the URL ends up in the returned
    /// task. In the non-async methods above, the same exception is thrown straight to the caller.
    /// </summary>
    public async Task<ResultDto> DeleteClosureAsync(Guid closureId)
    {
        string url = this.configurationService.GetStaticAppConfiguration().WebServiceURL + $"/v1/Closure/{closureId:D}";
        return await DeleteAsync<ResultDto>(url);
    }

    /// <summary>
    /// The only method that returns the HttpResponse wrapper through DeleteWithResponseAsync, so
    /// the caller receives that wrapper around the ResultDto.
    /// </summary>
    public async Task<HttpResponse<ResultDto>> ResetDataAsync(Guid organisationId)
    {
        string baseUrl = this.configurationService.GetStaticAppConfiguration().WebServiceURL;
        string controllerName = $"/v1/Organisation";
        // Builds "{base}/v1/Organisation/{id}"; the interpolated controller name contains no
        // placeholders and serves as a fixed segment.
        string url = baseUrl + $"{controllerName}/{organisationId:D}";
        return await DeleteWithResponseAsync<ResultDto>(url);
    }
}
