/*
 * Declares server calls that maintain organisation reference data: images, reservation
 * configuration, levels, locations, offers with activities, activities, payment modes and
 * closures, plus a reset of one organisation's data. Every call except the reset returns a bare
 * ResultDto; the reset returns it wrapped in an HttpResponse.
 */
using Lanrobex.Application.Responses;
using Lanrobex.Application.Requests.OrganisationData;
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.App.Services.WebService;

public interface IWebServiceOrganisationData
{
    Task<ResultDto> DeleteOrganisationImageAsync(Guid organisationImageId);
    Task<ResultDto> InsertOrUpdateOrganisationImageAsync(OrganisationImageDto organisationImageDto);
    Task<ResultDto> UpdateReservationConfigurationAsync(ReservationConfigurationDto reservationConfigurationDto);
    Task<ResultDto> DeleteLevelAsync(Guid levelId);
    /// <summary>
    /// Levels offer Can checks both for toggling enabled and for deletion, while activities offer
    /// one only for deletion; locations, offers and payment modes have none.
    /// </summary>
    Task<ResultDto> CanUpdateLevelIsEnabledAsync(Guid levelId, bool isEnabled);
    Task<ResultDto> InsertOrUpdateLevelAsync(LevelDto level);
    Task<ResultDto> UpdateLevelIsEnabledAsync(Guid levelId, bool isEnabled);
    Task<ResultDto> CanDeleteLevelAsync(Guid levelId);
    Task<ResultDto> DeleteLocationAsync(Guid locationId);
    Task<ResultDto> InsertOrUpdateLocationAsync(LocationDto location);
    Task<ResultDto> UpdateLocationIsEnabledAsync(Guid locationId, bool isEnabled);
    /// <summary>
    /// Offers are inserted or updated together with their activities through one request object,
    /// not a lone DTO.
    /// </summary>
    Task<ResultDto> InsertOrUpdateOfferWithActivitiesAsync(InsertUpdateOfferWithActivitiesRequest request);
    Task<ResultDto> DeleteOfferAsync(Guid offerId);
    Task<ResultDto> UpdateOfferIsEnabledAsync(Guid offerId, bool isEnabled);
    Task<ResultDto> CanDeleteActivityAsync(Guid activityId);
    Task<ResultDto> InsertOrUpdateActivityAsync(ActivityDto activity);
    Task<ResultDto> DeleteActivityAsync(Guid activityId);
    Task<ResultDto> UpdateActivityIsEnabledAsync(Guid activityId, bool isEnabled);
    Task<ResultDto> DeletePaymentModeAsync(Guid paymentModeId);
    Task<ResultDto> InsertOrUpdatePaymentModeAsync(PaymentModeDto paymentMode);
    Task<ResultDto> UpdatePaymentModeIsEnabledAsync(Guid paymentModeId, bool isEnabled);
    /// <summary>
    /// Closures, like images, have no enable toggle, unlike levels, locations, offers, activities
    /// and payment modes.
    /// </summary>
    Task<ResultDto> InsertOrUpdateClosureAsync(InsertUpdateClosureRequest request);
    Task<ResultDto> DeleteClosureAsync(Guid closureId);
    Task<HttpResponse<ResultDto>> ResetDataAsync(Guid organisationId);
}
