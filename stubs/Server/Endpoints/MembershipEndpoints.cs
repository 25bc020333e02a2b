// Stand-in for the Lanrobex web server's Membership calls: can-delete (not with reservations), delete, suspend/resume,
// the change of a membership and its activities, extension of end dates, and the history it keeps of each change.
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Stubs.Server;

/// <summary>
/// Saving, suspending or extending a membership ends in AddHistory, which records the membership's
/// name, dates and enabled flag, with each live activity's remaining units, as a new entry stamped
/// with the caller and the time. Saving or extending a membership with no history yet first records
/// its state from before the change. The details call walks the entries by date, and ChangesFrom
/// compares each with the one before it: the first reads as added, and later ones list name,
/// suspension, date and unit changes and activities added or removed. Deletion is refused while a
/// live reservation uses one of the membership's activities; otherwise its activities are deleted
/// before the membership.
/// </summary>
public static class MembershipEndpoints
{
    public static void Map(WebApplication app)
    {
        app.MapGet("/v1/Membership/CanDelete", (HttpContext http, Guid membershipId) => LanrobexServer.Json(CanDelete(http, membershipId)));

        app.MapDelete("/v1/Membership/{membershipId:guid}", (HttpContext http, Guid membershipId) =>
        {
            var canDelete = CanDelete(http, membershipId);
            if (!canDelete.Succeeded)
                return LanrobexServer.Json(canDelete);
            var store = http.Store();
            Guid organisationId = http.OrganisationId();
            foreach (var membershipActivity in ActivitiesOf(store, organisationId, membershipId))
                store.Delete<MembershipActivityDto>(organisationId, membershipActivity.Id);
            store.Delete<MembershipDto>(organisationId, membershipId);
            return LanrobexServer.Ok();
        });

        app.MapGet("/v1/Membership/UpdateIsEnabled", (HttpContext http, Guid membershipId, bool isEnabled) =>
        {
            if (!http.Store().Update<MembershipDto>(http.OrganisationId(), membershipId, o => o.IsEnabled = isEnabled))
                return LanrobexServer.Json(ResultDto.Fail(Resources_Strings.Error_CannotUpdateIsEnabled));
            AddHistory(http, membershipId, null, null);
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Membership", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<MembershipChangeDto>();
            var store = http.Store();
            Guid organisationId = http.OrganisationId();
            var membershipIds = request.Memberships.Select(o => o.Id).Concat(request.MembershipActivities.Select(o => o.MembershipId)).Distinct().ToList();
            // The state before the change is the history's first entry
            foreach (Guid membershipId in membershipIds.Where(id => store.Find<MembershipDto>(organisationId, id) != null && !HistoriesOf(store, organisationId, id).Any()))
                AddHistory(http, membershipId, null, null);
            store.UpsertAll(organisationId, request.Memberships);
            store.UpsertAll(organisationId, request.MembershipActivities);
            foreach (Guid membershipId in membershipIds)
                AddHistory(http, membershipId, request.ChangeReason?.Message, request.ChangeReason?.ReservationId);
            return LanrobexServer.Ok();
        });

        app.MapPost("/v1/Membership/Extend", async (HttpContext http) =>
        {
            var request = await http.ReadAsync<ExtendMembershipRequest>();
            var store = http.Store();
            Guid organisationId = http.OrganisationId();
            foreach (Guid membershipId in request.MembershipIds)
            {
                if (!HistoriesOf(store, organisationId, membershipId).Any())
                    AddHistory(http, membershipId, null, null);
                store.Update<MembershipDto>(organisationId, membershipId, o => o.EndDate = o.EndDate?.AddDays(request.ExtensionDurationInDays));
                AddHistory(http, membershipId, request.Reason, null);
            }
            if (request.ClosureIdRelated is Guid closureId)
                store.Update<ClosureDto>(organisationId, closureId, o => o.IsMembershipExtensionPerformed = true);
            return LanrobexServer.Ok();
        });

        app.MapGet("/v1/Membership/MembershipHistoryDetails", (HttpContext http, Guid membershipId) =>
        {
            var store = http.Store();
            Guid organisationId = http.OrganisationId();
            var activities = store.All<ActivityDto>(organisationId);
            var membershipActivities = store.All<MembershipActivityDto>(organisationId);
            var details = new List<MembershipHistoryDetailDto>();
            MembershipHistoryDetailDto previous = null;
            foreach (var history in HistoriesOf(store, organisationId, membershipId))
            {
                var detail = new MembershipHistoryDetailDto
                {
                    MembershipHistory = history,
                    MembershipActivityHistoryDetails = store.All<MembershipActivityHistoryDto>(organisationId).Where(o => o.MembershipHistoryId == history.Id).Select(o =>
                    {
                        Guid activityId = membershipActivities.First(m => m.Id == o.MembershipActivityId).ActivityId;
                        return new MembershipActivityHistoryDetailDto { ActivityId = activityId, ActivityName = activities.FirstOrDefault(a => a.Id == activityId)?.Name, MembershipActivityHistory = o };
                    }).ToList(),
                };
                detail.ChangesDescriptions = ChangesFrom(previous, detail);
                details.Add(previous = detail);
            }
            return LanrobexServer.Json(new MembershipHistoryDetailsResponse { MembershipId = membershipId, MembershipHistoryDetails = details });
        });
    }

    private static List<MembershipActivityDto> ActivitiesOf(ServerStore store, Guid organisationId, Guid membershipId) =>
        store.Alive<MembershipActivityDto>(organisationId).Where(o => o.MembershipId == membershipId).ToList();

    private static List<MembershipHistoryDto> HistoriesOf(ServerStore store, Guid organisationId, Guid membershipId) =>
        store.Alive<MembershipHistoryDto>(organisationId).Where(o => o.MembershipId == membershipId).OrderBy(o => o.Date).ToList();

    /// <summary>A membership used by reservations can't be deleted.</summary>
    private static ResultDto CanDelete(HttpContext http, Guid membershipId)
    {
        var store = http.Store();
        Guid organisationId = http.OrganisationId();
        if (store.Find<MembershipDto>(organisationId, membershipId) == null)
            return ResultDto.Fail(Resources_Strings.Error_CannotDelete);
        var membershipActivityIds = ActivitiesOf(store, organisationId, membershipId).Select(o => o.Id).ToHashSet();
        return store.Alive<ReservationDto>(organisationId).Any(o => o.MembershipActivityId is Guid id && membershipActivityIds.Contains(id))
            ? ResultDto.Fail(Resources_Strings.Membership_ForbiddenDeleteMessage)
            : ResultDto.Success();
    }

    /// <summary>Records the membership's current state (and its activities' units) as a history entry.</summary>
    private static void AddHistory(HttpContext http, Guid membershipId, string message, Guid? reservationId)
    {
        var store = http.Store();
        Guid organisationId = http.OrganisationId();
        var membership = store.Find<MembershipDto>(organisationId, membershipId);
        if (membership == null)
            return;
        var history = store.Upsert(organisationId, new MembershipHistoryDto
        {
            Id = Guid.NewGuid(), MembershipId = membershipId, Name = membership.Name, StartDate = membership.StartDate, EndDate = membership.EndDate,
            IsEnabledValue = membership.IsEnabled, Message = message, ReservationId = reservationId, UserId = http.User().User.Id,
            Date = DateTimeOffset.Now, IsEnabled = true, CreationDate = DateTimeOffset.Now,
        });
        foreach (var membershipActivity in ActivitiesOf(store, organisationId, membershipId))
            store.Upsert(organisationId, new MembershipActivityHistoryDto { Id = Guid.NewGuid(), MembershipHistoryId = history.Id, MembershipActivityId = membershipActivity.Id, RemainingUnitCount = membershipActivity.RemainingUnitCount, IsEnabled = true, CreationDate = DateTimeOffset.Now });
    }

    private static List<ChangeDescription> ChangesFrom(MembershipHistoryDetailDto previous, MembershipHistoryDetailDto current)
    {
        var now = current.MembershipHistory;
        if (previous == null)
            return [new ChangeDescription(MembershipChangeTypeEnum.NameChanged, Resources_Strings.MembershipHistory_Added, now.Name)];
        var before = previous.MembershipHistory;
        var changes = new List<ChangeDescription>();
        if (before.Name != now.Name)
            changes.Add(new(MembershipChangeTypeEnum.NameChanged, Resources_Strings.MembershipHistory_ChangeType_Name, now.Name));
        if (before.IsEnabledValue != now.IsEnabledValue)
            changes.Add(new(MembershipChangeTypeEnum.SuspendedOrActivated, Resources_Strings.MembershipHistory_ChangeType_Suspend, now.IsEnabledValue ? Resources_Strings.MembershipHistory_SuspensionRemoved : Resources_Strings.MembershipHistory_SuspensionAdded));
        if (before.StartDate != now.StartDate || before.EndDate != now.EndDate)
            changes.Add(new(MembershipChangeTypeEnum.DurationChanged, Resources_Strings.MembershipHistory_ChangeType_Duration, string.Format(Resources_Strings.MembershipHistory_FromDateToDateFormat, $"{now.StartDate:d} - {now.EndDate:d}")));
        foreach (var activity in current.MembershipActivityHistoryDetails)
        {
            var old = previous.MembershipActivityHistoryDetails.FirstOrDefault(o => o.MembershipActivityHistory.MembershipActivityId == activity.MembershipActivityHistory.MembershipActivityId);
            if (old == null)
                changes.Add(new(MembershipChangeTypeEnum.ActivityAdded, activity.ActivityName, Resources_Strings.MembershipHistory_Added));
            else if (old.MembershipActivityHistory.RemainingUnitCount != activity.MembershipActivityHistory.RemainingUnitCount)
                changes.Add(new(MembershipChangeTypeEnum.ActivityRemainingUnitCountChanged, activity.ActivityName, $"{Resources_Strings.MembershipHistory_UnitCountChanged_Plural}: {old.MembershipActivityHistory.RemainingUnitCount} → {activity.MembershipActivityHistory.RemainingUnitCount}"));
        }
        foreach (var removed in previous.MembershipActivityHistoryDetails.Where(o => current.MembershipActivityHistoryDetails.All(c => c.MembershipActivityHistory.MembershipActivityId != o.MembershipActivityHistory.MembershipActivityId)))
            changes.Add(new(MembershipChangeTypeEnum.ActivityRemoved, removed.ActivityName, Resources_Strings.MembershipHistory_Deleted));
        return changes;
    }
}
