/*
 * Reads and writes memberships and their per-activity unit balances in local SQLite storage, and
 * forwards online operations to the web service. Local reads and status queries create a fresh DAO
 * per call and pass filters straight through. Local deletes and saves come in pairs: one overload
 * opens a transaction on the resolved secure connection and delegates to an overload that takes a
 * SQLiteConnection, so callers can also join their own transaction. Online calls are wrapped by
 * the sync service, and both web client and sync service are resolved from the container on every
 * access. Pure helpers turn membership state into a status, a client type, a validity text or an
 * expiry alert.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.Database.OrganisationData;
using Lanrobex.App.DatabaseEntities;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.SQLiteAsyncConnectionSecure;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Requests.Client;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using SQLite;

namespace Lanrobex.App.Services.Membership;

public class MembershipService : IMembershipService
{
    #region Properties

    /// <summary>
    /// Resolved from the container on each access, so the instance never caches a client.
    /// </summary>
    private IWebServiceClient WebServiceClient
    {
        get
        {
            return IoC.Resolve<IWebServiceClient>();
        }
    }

    private ISyncService SyncService
    {
        get
        {
            return IoC.Resolve<ISyncService>();
        }
    }

    #endregion

    #region Public

    public Task<MembershipEntity> FindAsync(Guid membershipId)
    {
        return new MembershipDao().FindAsync(membershipId);
    }

    /// <summary>
    /// Only the client, disabled and deleted flags are set, so no status or date restriction
    /// applies; the transaction and result cap are passed to the DAO unchanged.
    /// </summary>
    public async Task<List<MembershipEntity>> GetAllByClientIdAsync(Guid clientId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null, int maxResultCount = 0)
    {
        MembershipFilter filter = new()
        {
            ClientId = clientId,
            IncludeDisabled = includeDisabled,
            IncludeDeleted = includeDeleted
        };
        return await new MembershipDao().GetAllAsync(filter, transaction, maxResultCount);
    }

    public async Task<List<MembershipEntity>> GetAllAsync(MembershipFilter filter, SQLiteConnection transaction = null, int maxResultCount = 0)
    {
        return await new MembershipDao().GetAllAsync(filter, transaction, maxResultCount);
    }

    /// <summary>
    /// The DAO filter keeps Ongoing or Suspended memberships as of the period start's date. The
    /// in-memory step then keeps only those with an end date that overlaps the period: end on or
    /// after the start date and start strictly before the end date. Example: period day 15 to day
    /// 30, membership day 10 to day 20, so 20 &gt;= 15 and 10 &lt; 30 and it is kept. Open-ended
    /// memberships are dropped, as is one starting on the end date itself.
    /// </summary>
    public async Task<List<MembershipEntity>> GetAllOngoingWithEndDateValidDuringPeriodAsync(DateTime validityStartDate, DateTime validityEndDate)
    {
        MembershipFilter filter = new()
        {
            IncludeDeleted = false,
            MembershipStatuses = new MembershipStatusesFilter(validityStartDate.Date, new List<MembershipStatusEnum> { MembershipStatusEnum.Ongoing, MembershipStatusEnum.Suspended })
        };

        List<MembershipEntity> ongoingMemberships = await GetAllAsync(filter);

        return ongoingMemberships
            .Where(membership => membership.EndDate.HasValue && membership.EndDate.Value >= validityStartDate.Date && membership.StartDate < validityEndDate.Date)
            .ToList();
    }

    /// <summary>
    /// RunTaskInTransactionAsync yields no value here, so the callback writes the outcome into a
    /// captured local that is read after the transaction completes.
    /// </summary>
    public async Task<bool> DeleteWithChildrenAsync(Guid membershipId, bool isDeleted)
    {
        ISQLiteAsyncConnectionSecure connection = IoC.Resolve<ISQLiteAsyncConnectionSecure>();

        bool success = false;
        await connection.RunTaskInTransactionAsync(async (transaction) =>
        {
            success = await DeleteWithChildrenAsync(membershipId, isDeleted, transaction);
        });

        return success;
    }

    /// <summary>
    /// The membership's result is returned; the outcome of the child update is not checked.
    /// </summary>
    public async Task<bool> DeleteWithChildrenAsync(Guid membershipId, bool isDeleted, SQLiteConnection transaction)
    {
        bool success = await new MembershipDao().DeleteAsync(membershipId, isDeleted, transaction);

        // Disabled activities are always included so they follow their membership. includeDeleted
        // is the inverse of isDeleted: when deleting, only rows not yet deleted are fetched; when
        // restoring (isDeleted false), deleted rows are fetched so they can be flipped back.
        List<MembershipActivityEntity> membershipActivities = await GetAllMembershipActivitiesByMembershipIdAsync(membershipId, true, !isDeleted, transaction);
        await new MembershipActivityDao().DeleteAllAsync(ids: membershipActivities.Select(entity => entity.Id), isDeleted, transaction);

        return success;
    }

    /// <summary>
    /// Runs one membership at a time on the shared transaction and ignores each per-membership
    /// result.
    /// </summary>
    public async Task DeleteAllWithChildrenAsync(IEnumerable<Guid> membershipIds, bool isDeleted, SQLiteConnection transaction)
    {
        foreach (Guid membershipId in membershipIds)
        {
            await DeleteWithChildrenAsync(membershipId, isDeleted, transaction);
        }
    }

    /// <summary>
    /// Issues one query per membership, keeping disabled rows and excluding deleted ones, and
    /// concatenates them in input order.
    /// </summary>
    private async Task<List<MembershipActivityEntity>> GetAllMembershipActivitiesByMembershipIdsAsync(List<Guid> membershipIds)
    {
        List<MembershipActivityEntity> membershipActivities = [];
        foreach (Guid membershipId in membershipIds)
        {
            membershipActivities.AddRange(await GetAllMembershipActivitiesByMembershipIdAsync(membershipId, includeDisabled: true, includeDeleted: false).ConfigureAwait(false));
        }

        return membershipActivities;
    }

    private async Task<List<MembershipActivityEntity>> GetAllMembershipActivitiesByMembershipIdAsync(Guid membershipId, bool includeDisabled, bool includeDeleted = false, SQLiteConnection transaction = null)
    {
        MembershipActivityFilter filter = new()
        {
            MembershipId = membershipId,
            IncludeDisabled = includeDisabled,
            IncludeDeleted = includeDeleted
        };
        return await new MembershipActivityDao().GetAllAsync(filter, transaction);
    }

    /// <summary>
    /// Scans every non-deleted membership activity on the activity, including disabled ones. It
    /// then loads the membership and client for each row and returns every client that passes the
    /// filters, each once.
    /// </summary>
    public async Task<List<ClientEntity>> GetClientsWithRunningMembershipOnActivityAsync(Guid activityId, bool includeDisabledClients = true, bool includeFutureMemberships = true, bool includeSuspendedMemberships = false)
    {
        MembershipActivityDao membershipActivityDao = new();
        MembershipDao membershipDao = new();
        ClientDao clientDao = new();

        MembershipActivityFilter membershipActivityFilter = new()
        {
            IncludeDeleted = false,
            IncludeDisabled = true,
            ActivityId = activityId
        };

        List<MembershipActivityEntity> membershipActivities = await membershipActivityDao.GetAllAsync(membershipActivityFilter);
        Dictionary<Guid, ClientEntity> clientWithRunningMembershipDico = [];
        foreach (MembershipActivityEntity membershipActivity in membershipActivities)
        {
            // A null RemainingUnitCount is not treated as exhausted; only an explicit 0 skips the
            // row.
            if (membershipActivity.RemainingUnitCount.HasValue)
            {
                if (membershipActivity.RemainingUnitCount.Value == 0)
                {
                    continue;
                }
            }

            MembershipEntity membership = await membershipDao.FindAsync(membershipActivity.MembershipId);

            // StartDate is compared with the current time but EndDate with midnight today, so a
            // membership ending today still counts. A null EndDate makes the last comparison
            // false, so open-ended memberships pass.
            if (membership.IsDeleted
                || (!membership.IsEnabled && !includeSuspendedMemberships)
                || (membership.StartDate > DateTime.Now && !includeFutureMemberships)
                || membership.EndDate < DateTime.Today)
            {
                continue;
            }

            ClientEntity client = await clientDao.FindAsync(membership.ClientId);
            if (client.IsDeleted || (!client.IsEnabled && !includeDisabledClients))
            {
                continue;
            }

            // Clients reached through several memberships or activities are added only the first
            // time.
            if (clientWithRunningMembershipDico.ContainsKey(client.Id) == false)
            {
                clientWithRunningMembershipDico.Add(client.Id, client);
            }
        }

        return clientWithRunningMembershipDico.Values.ToList();
    }

    /// <summary>
    /// Wraps the id in a one-element list; FirstOrDefault yields null when the DAO returns no row.
    /// </summary>
    public async Task<MembershipStatus> CalculateMembershipStatusByMembershipAsync(Guid membershipId)
    {
        return (await CalculateAllMembershipStatusByMembershipAsync(new List<Guid>() { membershipId })).FirstOrDefault();
    }

    public Task<List<MembershipStatus>> CalculateAllMembershipStatusByMembershipAsync(IEnumerable<Guid> membershipIds)
    {
        return new MembershipDao().CalculateMembershipStatusByMembershipAsync(membershipIds);
    }

    /// <summary>
    /// Checks run in a fixed order, so the first match wins. A disabled membership reports
    /// Suspended even if its end date has passed. An end date strictly before the reference day
    /// gives Completed.
    /// </summary>
    public MembershipStatusEnum CalculateMembershipStatusByMembership(MembershipEntity membership, List<MembershipActivityEntity> membershipActivities, DateTime dateReference)
    {
        if (membership == null)
        {
            return MembershipStatusEnum.NoMembership;
        }

        if (!membership.IsEnabled)
        {
            return MembershipStatusEnum.Suspended;
        }

        if (membership.EndDate.HasValue)
        {
            if (membership.EndDate.Value < dateReference.Date)
            {
                return MembershipStatusEnum.Completed;
            }
        }

        // Completed when every activity has a count and none is positive. Counts {0, 0} give
        // Completed; {0, null} give Ongoing because null counts as unlimited. An empty list also
        // gives Completed, since All is true on no elements.
        if (membershipActivities.All(memberShipActivity => memberShipActivity.RemainingUnitCount.HasValue && !(memberShipActivity.RemainingUnitCount.Value > 0)))
        {
            return MembershipStatusEnum.Completed;
        }

        return MembershipStatusEnum.Ongoing;
    }

    /// <summary>
    /// Turns a missing status row into an ApplicationDataException instead of returning a default
    /// enum value.
    /// </summary>
    public async Task<MembershipStatusEnum> CalculateMembershipStatusEnumByClientAsync(Guid clientId)
    {
        MembershipStatusClient result = await CalculateMembershipStatusByClientAsync(clientId);

        if (result == null)
        {
            throw new ApplicationDataException($"Cannot find membership status if clientId='{clientId}'");
        }

        return result.MembershipStatusEnum;
    }

    public async Task<MembershipStatusClient> CalculateMembershipStatusByClientAsync(Guid clientId)
    {
        return (await CalculateAllMembershipStatusByClientsAsync(new List<Guid>() { clientId })).FirstOrDefault();
    }

    public Task<List<MembershipStatusClient>> CalculateAllMembershipStatusByClientsAsync(IEnumerable<Guid> clientIds)
    {
        return new MembershipDao().CalculateAllMembershipStatusByClientsAsync(clientIds);
    }

    public Task<int> CalculateClientCountByMembershipStatusAsync(MembershipStatusEnum membershipStatus, bool? isClientEnabled)
    {
        return new MembershipDao().CalculateClientCountByMembershipStatusAsync(membershipStatus, isClientEnabled);
    }

    public Task<List<CountById>> CalculateClientCountGroupedByActivityIdByMembershipStatusAsync(MembershipStatusEnum membershipStatus)
    {
        return new MembershipDao().CalculateClientCountGroupedByActivityIdByMembershipStatusAsync(membershipStatus);
    }

    public async Task<ClientTypeEnum> CalculateClientType(Guid clientId)
    {
        MembershipStatusClient membershipStatusClient = await CalculateMembershipStatusByClientAsync(clientId);
        return CalculateClientType  (membershipStatusClient.MembershipStatusEnum);

    }

    /// <summary>
    /// Ongoing and Suspended both count as an active client. Any enum value not listed throws
    /// NotImplementedException.
    /// </summary>
    private static ClientTypeEnum CalculateClientType(MembershipStatusEnum membershipStatus)
    {
        switch (membershipStatus)
        {
            case MembershipStatusEnum.Ongoing:
            case MembershipStatusEnum.Suspended:
                return ClientTypeEnum.ActiveClient;
            case MembershipStatusEnum.Completed:
                return ClientTypeEnum.InactiveClient;
            case MembershipStatusEnum.NoMembership:
                return ClientTypeEnum.Prospect;
            default:
                throw new NotImplementedException($"Unexpected MembershipStatusEnum '{membershipStatus}'");
        }
    }

    public Task<List<MembershipActivityEntity>> GetAllMembershipActivitiesAsync(MembershipActivityFilter filter)
    {
        return new MembershipActivityDao().GetAllAsync(filter);
    }

    public async Task<MembershipActivityEntity> FindMembershipActivityAsync(Guid membershipActivityId)
    {
        return await new MembershipActivityDao().FindAsync(membershipActivityId);
    }

    public Task<MembershipHistoryDetailsResponse> GetAllMembershipHistoryDetailsOnlineAsync(Guid membershipId)
    {
        return WebServiceClient.GetAllMembershipHistoryDetailsAsync(membershipId);
    }

    public Task<bool> UpdateIsEnabledAsync(Guid membershipId, bool isEnabled)
    {
        return new MembershipDao().UpdateIsEnabledAsync(membershipId, isEnabled);
    }

    /// <summary>
    /// The web call is handed to the sync service as a callback, not awaited directly.
    /// </summary>
    public Task<ResultDto> UpdateIsEnabledOnlineAsync(Guid membershipId, bool isEnabled)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        {
            return WebServiceClient.UpdateMembershipIsEnabledAsync(membershipId, isEnabled);
        });
    }

    public Task<ResultDto> CanDeleteOnlineAsync(Guid membershipId)
    {
        return WebServiceClient.CanDeleteMembershipAsync(membershipId);
    }

    public Task<ResultDto> DeleteOnlineAsync(Guid membershipId)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        {
            return WebServiceClient.DeleteMembershipAsync(membershipId);
        });
    }

    /// <summary>
    /// Hands the sync service two callbacks: one saving the change as given, and one saving it
    /// after ClearPendingChanges has been applied.
    /// </summary>
    public Task<ResultDto> SaveAsync(MembershipChange membershipChange)
    {
        return SyncService.ExecuteAndPushOfflineFeature(() =>
        {
            return SaveLocallyAsync(membershipChange);
        }, () =>
        {
            return SaveLocallyAsync(membershipChange.ClearPendingChanges());
        });
    }

    public async Task<ResultDto> SaveLocallyAsync(MembershipChange membershipChange)
    {
        ISQLiteAsyncConnectionSecure connection = IoC.Resolve<ISQLiteAsyncConnectionSecure>();

        ResultDto result = ResultDto.Success();
        await connection.RunTaskInTransactionAsync(async (transaction) =>
        {
            result = await SaveLocallyAsync(membershipChange, transaction);
        });

        return result;
    }

    /// <summary>
    /// Memberships are written before their activities, both on the same transaction. The result is
    /// never reassigned, so it is Success unless a DAO call throws.
    /// </summary>
    public async Task<ResultDto> SaveLocallyAsync(MembershipChange membershipChange, SQLiteConnection transaction)
    {
        ResultDto result = ResultDto.Success();

        await new MembershipDao().InsertOrReplaceAllAsync(membershipChange.Memberships, transaction);
        await new MembershipActivityDao().InsertOrReplaceAllAsync(membershipChange.MembershipActivities, transaction);

        return result;
    }

    public Task<ResultDto> InsertOrUpdateMembershipChangeOnlineAsync(MembershipChange membershipChange)
    {
        // The DTO is built once, before the callback, so the callback sends that same converted
        // object.
        MembershipChangeDto membershipChangedDto = MembershipChange.ConvertToDto(membershipChange);

        return SyncService.ExecuteAndSyncOnlineFeature(() =>
        {
            return WebServiceClient.InsertOrUpdateMembershipChangeAsync(membershipChangedDto);
        });
    }

    /// <summary>
    /// Returns an empty string for a null end date. Time of day is ignored: an end date of today or
    /// earlier uses the expired format. A later date reports the whole days remaining, e.g. an end
    /// five days after today gives 5.
    /// </summary>
    public string GetMembershipValidityDescription(DateTime? endDate)
    {
        if (!endDate.HasValue)
        {
            return string.Empty;
        }

        if (endDate.Value.Date <= DateTime.Today)
        {
            return string.Format(Resources_Strings.Membership_ValidityLimitExpiredFormat, endDate.Value.ToDateLongString());
        }

        int diffDragInDays = (endDate.Value.Date - DateTime.Today).Days;
        return string.Format(Resources_Strings.Membership_ValidityLimitFormat, diffDragInDays, endDate.Value.ToDateLongString());
    }

    public async Task<bool> IsProspectAsync(Guid clientId)
    {
        MembershipStatusClient membershipStatusClient = await CalculateMembershipStatusByClientAsync(clientId);
        return IsProspect(membershipStatusClient.MembershipStatusEnum);
    }

    public bool IsProspect(MembershipStatusEnum membershipStatusEnum)
    {
        return membershipStatusEnum == MembershipStatusEnum.NoMembership;
    }

    /// <summary>
    /// Returns null when there is no membership activity, no unit count, or a non-positive cost,
    /// which also prevents division by zero. Integer division rounds down: 7 remaining units at
    /// cost 3 give 2.
    /// </summary>
    public int? GetMaxAppointmentCount(Guid? membershipActivityId, int costInUnit, int? remainingUnitCount)
    {
        if (!membershipActivityId.HasValue)
        {
            return null;
        }

        if (costInUnit <= 0)
        {
            return null;
        }

        if (!remainingUnitCount.HasValue)
        {
            return null;
        }

        return remainingUnitCount.Value / costInUnit;
    }

    public async Task<ResultDto> ExtendMembershipsAsync(ExtendMembershipRequest request)
    {
        return await SyncService.ExecuteAndSyncOnlineFeature(() =>
        {
            return WebServiceClient.ExtendMembershipsAsync(request);
        });
    }

    /// <summary>
    /// Only ongoing memberships of the client as of today are considered; without any, no alert is
    /// returned. The checks then build a day count and unit totals, and return the first message
    /// that applies.
    /// </summary>
    public async Task<string> GetAlertForExpiringMembershipsAsync(Guid clientId, Guid? membershipActivityId)
    {
        DateTime atDate = DateTime.Today;
        List<MembershipEntity> activeMemberships = await GetAllAsync(new MembershipFilter
        {
            MembershipStatuses = new MembershipStatusesFilter(atDate, [MembershipStatusEnum.Ongoing]),
            ClientId = clientId
        }).ConfigureAwait(false);

        if (activeMemberships.Count == 0)
        {
            return null;
        }

        // The passed id is a membership activity, so it is resolved to its underlying activity id
        // for comparison across all memberships.
        Guid? usedActivityId = membershipActivityId.HasValue ? (await FindMembershipActivityAsync(membershipActivityId.Value).ConfigureAwait(false)).ActivityId : null;

        // Memberships Dates
        int? minDaysLeft = activeMemberships.Any(membership => membership.EndDate.HasValue)
        && !activeMemberships.Any(membership => !membership.EndDate.HasValue)
            ? activeMemberships.Select(membership => (int)membership.EndDate.Value.Date.Subtract(atDate).TotalDays).Min()
            : null;

        // Remaining Units
        List<MembershipActivityEntity> activeMembershipActivities = await GetAllMembershipActivitiesByMembershipIdsAsync(activeMemberships.Select(membership => membership.Id).ToList()).ConfigureAwait(false);
        // With no used activity the predicate is false for every row and the list is empty.
        List<MembershipActivityEntity> usedMembershipActivities = activeMembershipActivities.Where(membershipActivity => usedActivityId.HasValue && membershipActivity.ActivityId == usedActivityId.Value)
            .ToList();
        // Null if any matching row has no unit count. If no rows match while a used activity is
        // set, Sum over an empty list gives 0.
        int? totalRemainingUnitOnUsedActivity = usedActivityId.HasValue && !usedMembershipActivities.Any(o => !o.RemainingUnitCount.HasValue)
            ? usedMembershipActivities.Sum(o => o.RemainingUnitCount.Value)
            : null;

        // Only defined when there is at least one activity row and all of them carry a count; one
        // unlimited row makes the total null.
        int? totalRemainingUnit = activeMembershipActivities.Any(o => o.RemainingUnitCount.HasValue) && !activeMembershipActivities.Any(o => !o.RemainingUnitCount.HasValue)
            ? activeMembershipActivities.Sum(o => o.RemainingUnitCount.Value)
            : null;

        // The date alert takes priority over both unit alerts. A null minDaysLeft fails the
        // pattern. The format is chosen by value: 0 uses the today text, 1 the tomorrow text, 2 to
        // 14 the plural text. Example: memberships ending in 3 and 10 days give minDaysLeft 3 and
        // the plural text.
        if (minDaysLeft is not null and <= 14)
        {
            return string.Format(
                minDaysLeft == 0
                    ? Resources_Strings.AlertMembership_LeastThanXDaysRemaining_Today
                    : minDaysLeft == 1
                        ? Resources_Strings.AlertMembership_LeastThanXDaysRemaining_Tomorrow
                        : Resources_Strings.AlertMembership_LeastThanXDaysRemaining_Plural,
                minDaysLeft);
        }

        // A lifted comparison with null is false, so a null total skips this alert. Totals of 0 or
        // 1 use the singular text and 2 or 3 the plural text.
        if (totalRemainingUnit <= 3)
        {
            return string.Format(totalRemainingUnit > 1 ? Resources_Strings.AlertMembership_LeastThanXUnitRemainingOnTotal_Plural : Resources_Strings.AlertMembership_LeastThanXUnitRemainingOnTotal_Singular, totalRemainingUnit);
        }

        // Reached only when no earlier alert applied. A non-null total here implies usedActivityId
        // has a value, so Value is read directly to load the activity name.
        if (totalRemainingUnitOnUsedActivity <= 3)
        {
            ActivityEntity activity = await new ActivityDao().FindAsync(usedActivityId.Value);
            return string.Format(totalRemainingUnitOnUsedActivity > 1 ? Resources_Strings.AlertMembership_LeastThanXUnitRemainingOnActivity_Plural : Resources_Strings.AlertMembership_LeastThanXUnitRemainingOnActivity_Singular, totalRemainingUnitOnUsedActivity, activity.Name);
        }

        return null;
    }

    #endregion

    #region Constructors

    /// <summary>
    /// Takes no dependencies; every collaborator is resolved from the container when it is used.
    /// </summary>
    public MembershipService()
    {
    }

    #endregion
}
