// Stand-in for the Lanrobex web server's OrganisationData calls: the organisation's settings (images, reservation
// configuration, levels, locations, offers with their activities, activities, payment modes) stored as posted,
// archived, deleted after the checks of what uses them, and the reset of all the organisation's data.
using Lanrobex.Application.Requests.OrganisationData;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Account;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.ReferenceData;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.Stubs.Server;

public static class OrganisationDataEndpoints
{
    public static void Map(WebApplication app)
    {
        MapPost<OrganisationImageDto>(app, "OrganisationImage");
        app.MapDelete("/v1/OrganisationImage/{id:guid}", (HttpContext http, Guid id) =>
        {
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            if (store.Find<OrganisationImageDto>(organisationId, id) is not { IsDeleted: false })
                return Answer(Resources_Strings.OrganisationImage_CannotDelete_NotFound);
            if (store.Alive<LevelDto>(organisationId).FirstOrDefault(o => o.OrganisationImageId == id) is { } level)
                return Answer(string.Format(Resources_Strings.OrganisationImage_AlreadyUsed_LevelFormat, level.Name));
            store.Delete<OrganisationImageDto>(organisationId, id);
            return LanrobexServer.Ok();
        });

        MapPost<ReservationConfigurationDto>(app, "ReservationConfiguration");

        MapPost<LevelDto>(app, "Level", (store, organisationId, level) =>
        {
            foreach (var other in store.Alive<LevelDto>(organisationId).Where(o => o.Id != level.Id && (level.IsDefaultPuppy && o.IsDefaultPuppy || level.IsDefaultAdult && o.IsDefaultAdult)))
                store.Update<LevelDto>(organisationId, other.Id, o => (o.IsDefaultPuppy, o.IsDefaultAdult) = (o.IsDefaultPuppy && !level.IsDefaultPuppy, o.IsDefaultAdult && !level.IsDefaultAdult));
        });
        MapIsEnabled<LevelDto>(app, "Level", "levelId");
        MapDelete<LevelDto>(app, "Level");
        app.MapGet("/v1/Level/CanDelete", (HttpContext http, Guid levelId) => Answer(LevelInUse(http, levelId, false)));
        app.MapGet("/v1/Level/CanUpdateIsEnabled", (HttpContext http, Guid levelId, bool isEnabled) => Answer(isEnabled ? null : LevelInUse(http, levelId, true)));

        MapPost<LocationDto>(app, "Location", (store, organisationId, location) =>
        {
            foreach (var other in store.Alive<LocationDto>(organisationId).Where(o => location.IsDefault && o.IsDefault && o.Id != location.Id))
                store.Update<LocationDto>(organisationId, other.Id, o => o.IsDefault = false);
        });
        MapIsEnabled<LocationDto>(app, "Location", "locationId");
        MapDelete<LocationDto>(app, "Location", (store, organisationId, id) =>
            store.Alive<RegularAppointmentDto>(organisationId).Any(o => o.LocationId == id) || store.Alive<RecurringAppointmentDto>(organisationId).Any(o => o.LocationId == id)
                ? Resources_Strings.Location_Error_CannotDeleteReservationExistsMessage : null);

        app.MapPost("/v1/Offer", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<InsertUpdateOfferWithActivitiesRequest>();
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            request.Offer.OrganisationId = organisationId;
            store.Upsert(organisationId, request.Offer);
            var kept = request.OfferActivities.Select(o => o.Id).ToHashSet();
            foreach (var removed in store.Alive<OfferActivityDto>(organisationId).Where(o => o.OfferId == request.Offer.Id && !kept.Contains(o.Id)))
                store.Delete<OfferActivityDto>(organisationId, removed.Id);
            foreach (var offerActivity in request.OfferActivities)
                store.Upsert(organisationId, offerActivity);
            return LanrobexServer.Ok();
        });
        MapIsEnabled<OfferDto>(app, "Offer", "offerId");
        MapDelete<OfferDto>(app, "Offer", (store, organisationId, id) =>
        {
            foreach (var offerActivity in store.Alive<OfferActivityDto>(organisationId).Where(o => o.OfferId == id))
                store.Delete<OfferActivityDto>(organisationId, offerActivity.Id);
            return null;
        });

        MapPost<ActivityDto>(app, "Activity");
        MapIsEnabled<ActivityDto>(app, "Activity", "activityId");
        MapDelete<ActivityDto>(app, "Activity", (store, organisationId, id) => ActivityInUse(store, organisationId, id));
        app.MapGet("/v1/Activity/CanDelete", (HttpContext http, Guid activityId) => Answer(ActivityInUse(http.Store(), http.OrganisationId(), activityId)));

        MapPost<PaymentModeDto>(app, "PaymentMode", (store, organisationId, paymentMode) =>
        {
            foreach (var other in store.Alive<PaymentModeDto>(organisationId).Where(o => paymentMode.IsDefault && o.IsDefault && o.Id != paymentMode.Id))
                store.Update<PaymentModeDto>(organisationId, other.Id, o => o.IsDefault = false);
        });
        MapIsEnabled<PaymentModeDto>(app, "PaymentMode", "paymentModeId");
        MapDelete<PaymentModeDto>(app, "PaymentMode", (store, organisationId, id) =>
        {
            int count = store.Alive<RegularAppointmentPaymentModeDto>(organisationId).Count(o => o.PaymentModeId == id) + store.Alive<RecurringAppointmentPaymentModeDto>(organisationId).Count(o => o.PaymentModeId == id);
            return count > 0 ? string.Format(Resources_Strings.PaymentMode_Error_CannotDeleteAppointmentExistsMessage_Format, count) : null;
        });

        // Reset: every row of the organisation is deleted but its users, the organisation itself and the reference data
        app.MapDelete("/v1/Organisation/{organisationId:guid}", (HttpContext http, Guid organisationId) =>
        {
            if (organisationId != http.OrganisationId())
                return LanrobexServer.Refuse("Unknown organisation.");
            http.Store().DeleteAll(organisationId, typeof(OrganisationDto), typeof(UserDto), typeof(SubscriptionLanrobexDto), typeof(DurationDto), typeof(ClosureReasonDto), typeof(BreedDto));
            return LanrobexServer.Ok();
        });
    }

    /// <summary>The answer of a check or an action: a failed ResultDto with the refusal, else success.</summary>
    private static IResult Answer(string refusal) => refusal == null ? LanrobexServer.Ok() : LanrobexServer.Json(ResultDto.Fail(refusal));

    private static string LevelInUse(HttpContext http, Guid levelId, bool archiving)
    {
        var (store, organisationId) = (http.Store(), http.OrganisationId());
        var level = store.Find<LevelDto>(organisationId, levelId);
        if (level == null || level.IsDefaultPuppy || level.IsDefaultAdult)
            return Resources_Strings.Level_ForbiddenDeleteMessage;
        return !archiving && store.Alive<DogLevelDto>(organisationId).Any(o => o.LevelId == levelId) ? Resources_Strings.Level_ForbiddenDeleteMessage : null;
    }

    private static string ActivityInUse(ServerStore store, Guid organisationId, Guid activityId)
    {
        var memberships = store.Alive<MembershipDto>(organisationId).Select(o => o.Id).ToHashSet();
        int clientCount = store.Alive<MembershipActivityDto>(organisationId).Count(o => o.ActivityId == activityId && memberships.Contains(o.MembershipId));
        if (clientCount > 0)
            return string.Format(Resources_Strings.ActivityList_UsageByClientDescriptionFormat, clientCount);
        var offers = store.Alive<OfferDto>(organisationId).Where(o => store.Alive<OfferActivityDto>(organisationId).Any(a => a.OfferId == o.Id && a.ActivityId == activityId)).ToList();
        if (offers.Count > 0)
            return string.Format(Resources_Strings.ActivityList_UsageInOfferDescriptionFormat, string.Join(", ", offers.Select(o => o.Name)));
        bool inAppointments = store.Alive<RegularAppointmentActivityDto>(organisationId).Any(o => o.ActivityId == activityId)
            || store.Alive<RecurringAppointmentActivityDto>(organisationId).Any(o => o.ActivityId == activityId);
        return inAppointments ? Resources_Strings.Generic_DeleteForbidden : null;
    }

    /// <summary>POST /v1/{name}: the row stored as posted, in the caller's organisation.</summary>
    private static void MapPost<T>(WebApplication app, string name, Action<ServerStore, Guid, T> afterStore = null) where T : BaseDto
    {
        app.MapPost($"/v1/{name}", async (HttpContext http) =>
        {
            var dto = await http.ReadAsync<T>();
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            typeof(T).GetProperty("OrganisationId")!.SetValue(dto, organisationId);
            store.Upsert(organisationId, dto);
            afterStore?.Invoke(store, organisationId, dto);
            return LanrobexServer.Ok();
        });
    }

    /// <summary>GET /v1/{name}/UpdateIsEnabled?{idName}=..&amp;isEnabled=..: archives or unarchives the row.</summary>
    private static void MapIsEnabled<T>(WebApplication app, string name, string idName) where T : BaseDto
    {
        app.MapGet($"/v1/{name}/UpdateIsEnabled", (HttpContext http, bool isEnabled) =>
            http.Store().Update<T>(http.OrganisationId(), Guid.Parse(http.Request.Query[idName]!), o => o.IsEnabled = isEnabled)
                ? LanrobexServer.Ok() : Answer(Resources_Strings.OrganisationImage_CannotDelete_NotFound));
    }

    /// <summary>DELETE /v1/{name}/{id}: refused with what <paramref name="refusal"/> answers (it may also delete what hangs on the row), else deleted.</summary>
    private static void MapDelete<T>(WebApplication app, string name, Func<ServerStore, Guid, Guid, string> refusal = null) where T : BaseDto
    {
        app.MapDelete($"/v1/{name}/{{id:guid}}", (HttpContext http, Guid id) =>
        {
            var (store, organisationId) = (http.Store(), http.OrganisationId());
            if (store.Find<T>(organisationId, id) == null)
                return Answer(Resources_Strings.OrganisationImage_CannotDelete_NotFound);
            if (refusal?.Invoke(store, organisationId, id) is { } message)
                return Answer(message);
            store.Delete<T>(organisationId, id);
            return LanrobexServer.Ok();
        });
    }
}
