/*
 * Gives the app one entry point for organisation data: images, reservation configuration, levels,
 * locations, offers and their activities, payment modes, closures and closure messages. Reads and
 * local-only writes create a fresh DAO for each call against the local SQLite store. Methods
 * ending in "Online" convert the entity to a DTO and pass the web-service call as a deferred
 * lambda to SyncService.ExecuteAndSyncOnlineFeature, returning its ResultDto. The "Can..." checks
 * call the web service directly, outside that wrapper. The class holds no fields; its
 * collaborators are resolved from the IoC container when needed.
 */
using System.Linq.Expressions;
using Lanrobex.Application.Requests.OrganisationData;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Extensions;
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.App.Database.OrganisationData;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.Services.WebService;
using Lanrobex.App.TinyIoC;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using SQLite;

namespace Lanrobex.App.Services.OrganisationDataService;

public class OrganisationDataService : IOrganisationDataService
{
    /// <summary>
    /// Expression-bodied, so IoC.Resolve runs every time the property is read rather than once; the
    /// registrations must exist before the first online call, not before construction.
    /// </summary>
    private IWebServiceOrganisationData WebServiceOrganisationData => Lanrobex.App.TinyIoC.IoC.Resolve<IWebServiceOrganisationData>();
    private ISyncService SyncService => Lanrobex.App.TinyIoC.IoC.Resolve<ISyncService>();
    
    /// <summary>
    /// The nullable overload returns null without touching the database when no id is given, so
    /// callers can pass an optional foreign key straight in.
    /// </summary>
    public async Task<OrganisationImageEntity> FindOrganisationImageAsync(Guid? id)
    {
        if (!id.HasValue)
        {
            return null;
        }

        return await FindOrganisationImageAsync(id.Value);
    }
    
    public Task<OrganisationImageEntity> FindOrganisationImageAsync(Guid id)
    {
        return new OrganisationImageDao().FindAsync(id);
    }

    public Task<List<OrganisationImageEntity>> GetAllOrganisationImageAsync(OrganisationImageFilter filter)
    {
        return new OrganisationImageDao().GetAllAsync(filter);
    }
        
    public Task<List<OrganisationImageEntity>> FindAllOrganisationImagesAsync(IEnumerable<Guid> organisationImageIds)
    {
        return new OrganisationImageDao().FindAllAsync(organisationImageIds);
    }

    public Task<ResultDto> DeleteOrganisationImageOnlineAsync(Guid organisationImageId)
    {
        // The lambda defers the web call so ExecuteAndSyncOnlineFeature controls when it runs; the
        // same pattern is used by every Online method below.
        return SyncService
            .ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.DeleteOrganisationImageAsync(organisationImageId));
    }
    
    public Task<ResultDto> InsertOrUpdateOrganisationImageOnlineAsync(OrganisationImageEntity organisationImageEntity)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.InsertOrUpdateOrganisationImageAsync(OrganisationImageEntity.ConvertToDto(organisationImageEntity)));
    }
    
    /// <summary>
    /// Uses the image string to decide whether to delete or write. An empty string deletes any
    /// existing row, and any other value inserts or replaces the row. The optional connection is
    /// handed to every DAO call, so all the steps can join a caller's transaction.
    /// </summary>
    public async Task<OrganisationImageEntity> InsertOrReplaceOrDeleteOrganisationImageLocallyAsync(
        Guid? existingId, 
        Guid organisationId, 
        string descriptionEn, 
        string descriptionFr, 
        ImageContentTypeEnum imageContentType,
        string imageBase64, 
        SQLiteConnection transaction = null)
    {
        var organisationImageDao = new OrganisationImageDao();
        
        // A null or empty image means removal. With existingId set, that row is deleted; without
        // it, nothing is written. In both cases null is returned, so callers must expect null and
        // not a new entity.
        if (string.IsNullOrEmpty(imageBase64))
        {
            if (existingId.HasValue)
            {
                await organisationImageDao.DeleteAsync(existingId.Value, true, transaction);
            }

            return null;
        }
        
        OrganisationImageEntity organisationImage = null;
        var isUpdate = false;
        if (existingId.HasValue)
        {
            organisationImage = await organisationImageDao.FindAsync(existingId.Value, transaction);
            // An update is recorded only when the row really exists; an existingId whose row is
            // gone is treated as a fresh insert.
            isUpdate = organisationImage != null;
        }

        if (organisationImage == null)
        {
            // Keeps the caller's existingId when one was supplied, so an id the caller already
            // holds still points at the row written here; a new Guid is generated only when no id
            // was given.
            organisationImage = new OrganisationImageEntity
            {
                Id = existingId ?? Guid.NewGuid(), 
                AllowUpdate = true
            };
        }

        organisationImage.DescriptionFr = descriptionFr;
        organisationImage.DescriptionEn = descriptionEn;
        organisationImage.ImageBase64 = imageBase64;
        organisationImage.ImageContentTypeEnum = imageContentType;
        organisationImage.OrganisationId = organisationId;
        // Exactly one of the two pending flags is true, chosen by whether the row was found before
        // the write.
        organisationImage.HasPendingInsert = !isUpdate;
        organisationImage.HasPendingUpdate = isUpdate;
        
        // A single insert-or-replace covers both the new and the existing case, so no separate
        // insert and update paths are needed.
        await organisationImageDao.InsertOrReplaceAsync(organisationImage, transaction);
        return organisationImage;
    }
    
    public Task<ReservationConfigurationEntity> GetReservationConfigurationAsync()
    {
        return new ReservationConfigurationDao().GetSingletonAsync(null);
    }

    public Task<ResultDto> UpdateReservationConfigurationOnlineAsync(ReservationConfigurationEntity reservationConfigurationEntity)
    {
        return SyncService
            .ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.UpdateReservationConfigurationAsync(ReservationConfigurationEntity.ConvertToDto(reservationConfigurationEntity)));
    }

    public Task<List<LevelEntity>> GetAllLevelsAsync(LevelFilter filter)
    {
        return new LevelDao().GetAllAsync(filter);
    }
    
    /// <summary>
    /// Picks the default level for a dog. A dog counts as a puppy only when its birth date is
    /// strictly later than dateReference minus AdultDogAgeInMonths. With 12 months and a reference
    /// of 15 March, the limit is 15 March of the year before: a dog born a day later is a puppy,
    /// and one born exactly on the limit is an adult. An unknown birth date skips the configuration
    /// lookup and is treated as an adult.
    /// </summary>
    public async Task<LevelEntity> GetLevelByDefaultAsync(Guid organisationId, DateTime? dogBirthDate, DateTime dateReference)
    {
        var isPuppy = false;
        if (dogBirthDate.HasValue)
        {
            var serverAppConfiguration = await IoC.Resolve<IConfigurationService>()
                .GetSavedServerAppConfigurationAsync();
            // AddMonths clamps to the month's length; 31 May minus 3 months gives the last day of
            // February.
            var adultLimit = dateReference.AddMonths(-1 * serverAppConfiguration.AdultDogAgeInMonths);
            if (dogBirthDate.Value > adultLimit)
            {
                isPuppy = true;
            }
        }

        // Only enabled, non-deleted levels of the given organisation are candidates, so a disabled
        // default level is never returned.
        var filter = new LevelFilter
        {
            IncludeDeleted = false,
            IncludeDisabled = false,
            OrganisationId = organisationId
        };

        var levels = await GetAllLevelsAsync(filter);
        LevelEntity level;
        // If no candidate carries the matching default flag, the result is null. If several do,
        // the first in the order returned by GetAllLevelsAsync wins.
        if (isPuppy)
        {
            level = levels.FirstOrDefault(o => o.IsDefaultPuppy);
        }
        else
        {
            level = levels.FirstOrDefault(o => o.IsDefaultAdult);
        }

        return level;
    }

    public Task<LevelEntity> FindLevelAsync(Guid id)
    {
        return new LevelDao().FindAsync(id);
    }
    
    public Task<ResultDto> DeleteLevelOnlineAsync(Guid levelId)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(async () => await WebServiceOrganisationData.DeleteLevelAsync(levelId));
    }
    
    public Task<ResultDto> CanDeleteLevelOnlineAsync(Guid levelId)
    {
        // Only asks the server whether deletion is allowed; it bypasses the sync wrapper and
        // changes no local data, so it is usually called before DeleteLevelOnlineAsync.
        return WebServiceOrganisationData.CanDeleteLevelAsync(levelId);
    }
    
    public Task<ResultDto> InsertOrUpdateLevelOnlineAsync(LevelEntity levelEntity)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.InsertOrUpdateLevelAsync(LevelEntity.ConvertToDto(levelEntity)));
    }
    
    public Task<ResultDto> CanUpdateLevelIsEnabledOnlineAsync(Guid levelId, bool isEnabled)
    {
        return WebServiceOrganisationData.CanUpdateLevelIsEnabledAsync(levelId, isEnabled);
    }

    public Task<ResultDto> UpdateLevelIsEnabledOnlineAsync(Guid levelId, bool isEnabled)
    {
        return SyncService
            .ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.UpdateLevelIsEnabledAsync(levelId, isEnabled));
    }

    public Task<List<LevelEntity>> FindAllLevelsAsync(IEnumerable<Guid> levelIds)
    {
        return new LevelDao().FindAllAsync(levelIds);
    }

    /// <summary>
    /// Changes the flag only in the local store; UpdateLocationIsEnabledOnlineAsync is a separate
    /// call, and neither method invokes the other.
    /// </summary>
    public Task<bool> UpdateLocationIsEnabledAsync(Guid locationId, bool isEnabled)
    {
        return new LocationDao().UpdateIsEnabledAsync(locationId, isEnabled);
    }

    public Task<List<LocationEntity>> GetAllLocationsAsync(LocationFilter filter)
    {
        return new LocationDao().GetAllAsync(filter);
    }
    
    public Task<LocationEntity> FindLocationAsync(Guid locationId)
    {
        return new LocationDao().FindAsync(locationId);
    }

    /// <summary>
    /// Returns the first non-deleted location flagged as the client address, or null when none
    /// exists; with several matches, the DAO's order decides.
    /// </summary>
    public async Task<LocationEntity> FindLocationClientAsync()
    {
        var locations = await new LocationDao().GetAllAsync(new LocationFilter
        {
            IncludeDeleted = false,
            IsClientAddress = true
        });
        return locations.FirstOrDefault();
    }
    
    public Task<List<LocationEntity>> FindAllLocationsAsync(IEnumerable<Guid> locationIds)
    {
        return new LocationDao().FindAllAsync(locationIds);
    }

    public Task<ResultDto> InsertOrUpdateLocationOnlineAsync(LocationEntity locationEntity)
    {
        return SyncService
            .ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.InsertOrUpdateLocationAsync(LocationEntity.ConvertToDto(locationEntity)));
    }

    public Task<ResultDto> UpdateLocationIsEnabledOnlineAsync(Guid locationId, bool isEnabled)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.UpdateLocationIsEnabledAsync(locationId, isEnabled));
    }

    public Task<ResultDto> DeleteLocationOnlineAsync(Guid locationId)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(async () => await WebServiceOrganisationData.DeleteLocationAsync(locationId));
    }

    public Task<OfferEntity> FindOfferAsync(Guid offerId)
    {
        return new OfferDao().FindAsync(offerId);   
    }
    
    public Task<List<OfferEntity>> GetAllOffersAsync(OfferFilter filter)
    {
        return new OfferDao().GetAllAsync(filter);
    }
    
    public Task<bool> UpdateOfferIsEnabledAsync(Guid offerId, bool isEnabled)
    {
        return new OfferDao().UpdateIsEnabledAsync(offerId, isEnabled);
    }

    public Task<ResultDto> InsertOrUpdateOfferWithActivitiesOnlineAsync(OfferEntity offerEntity, List<OfferActivityEntity> offerActivityEntities)
    {
        // The request is built before the sync wrapper runs, and ToList forces every activity
        // conversion here. Conversion errors are therefore raised by this method itself, and the
        // offer and all its activities travel to the server in a single request.
        var request = new InsertUpdateOfferWithActivitiesRequest
        {
            Offer = OfferEntity.ConvertToDto(offerEntity),
            OfferActivities = offerActivityEntities.Select(offerActivity => OfferActivityEntity.ConvertToDto(offerActivity)).ToList()
        };
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.InsertOrUpdateOfferWithActivitiesAsync(request));
    }

    public Task<ResultDto> DeleteOfferOnlineAsync(Guid offerId)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(async () => await WebServiceOrganisationData.DeleteOfferAsync(offerId));
    }
    
    public Task<ResultDto> UpdateOfferIsEnabledOnlineAsync(Guid offerId, bool isEnabled)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(async () => await WebServiceOrganisationData.UpdateOfferIsEnabledAsync(offerId, isEnabled));
    }

    /// <summary>
    /// Formats the validity text from the offer's duration. With no DurationId, the localised
    /// "none" text is used and no reference-data lookup is made.
    /// </summary>
    public async Task<string> GetOfferValidityDescription(OfferEntity offerEntity)
    {
        var referenceDataService = IoC.Resolve<IReferenceDataService>();
        var duration = Resources_Strings.Generic_NoneF;
        if (offerEntity.DurationId.HasValue)
        {
            duration = (await referenceDataService.FindDurationAsync(offerEntity.DurationId.Value)).GetName();
        }
        
        return string.Format(Resources_Strings.Offer_ActivityValidityDurationFormat, duration);
    }

    /// <summary>
    /// Builds one line per non-deleted activity of the offer, in the form "name : count". Each
    /// activity is fetched one at a time, so the cost grows with the number of activities. An offer
    /// with no activities yields a one-item list holding the "no activity" text, never an empty
    /// list.
    /// </summary>
    public async Task<List<string>> GetActivityDescriptionsAsync(Guid offerId)
    {
        var filter = new OfferActivityFilter
        {
            IncludeDeleted = false,
            OfferId = offerId
        };
        var offerActivities = await GetAllOfferActivityAsync(filter);
        if (offerActivities.Count == 0)
        {
            return new List<string>
            {
                Resources_Strings.OfferList_ActivityDescription_NoActivity,
            };
        }

        var descriptions = new List<string>();
        foreach (var offerActivity in offerActivities)
        {
            var activity = await FindActivityAsync(offerActivity.ActivityId);
            var unitCountDescription = GetActivityUnitCountDescription(activity.Name, offerActivity.UnitCount);
            descriptions.Add(unitCountDescription);
        }
        
        // Each line starts with the activity name, so the default string sort orders the lines by
        // name; the sort is culture-sensitive.
        descriptions.Sort();
        return descriptions;
    }

    /// <summary>
    /// Given "Agility" and 5, the count is formatted with Generic_Units_Format and prefixed with
    /// "Agility : ". A null count uses the unlimited text in its place.
    /// </summary>
    public string GetActivityUnitCountDescription(string activityName, int? unitCount)
    {
        var unitDescriptionCount = unitCount.HasValue
            ? string.Format(Resources_Strings.Generic_Units_Format, unitCount.Value)
            : Resources_Strings.Generic_Unlimited_M_F_Plural;
        return $"{activityName} : {unitDescriptionCount}";
    }

    public Task<List<OfferActivityEntity>> GetAllOfferActivityAsync(OfferActivityFilter filter)
    {
        return new OfferActivityDao().GetAllAsync(filter);
    }

    public Task<ActivityEntity> FindActivityAsync(Guid id)
    {
        return new ActivityDao().FindAsync(id);
    }
    
    public Task<List<ActivityEntity>> FindAllActivitiesAsync(IEnumerable<Guid> ids)
    {
        return new ActivityDao().FindAllAsync(ids);
    }
    
    public Task<List<ActivityEntity>> GetAllActivitiesAsync(ActivityFilter filter)
    {
        return new ActivityDao().GetAllAsync(filter);
    }

    public Task<bool> UpdateActivityIsEnabledAsync(Guid activityId, bool isEnabled)
    {
        return new ActivityDao().UpdateIsEnabledAsync(activityId, isEnabled);
    }

    public Task<ResultDto> CanDeleteActivityOnlineAsync(Guid activityId)
    {
        return WebServiceOrganisationData.CanDeleteActivityAsync(activityId);
    }
    
    public Task<ResultDto> InsertOrUpdateActivityOnlineAsync(ActivityEntity activity)
    {
        return SyncService
            .ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.InsertOrUpdateActivityAsync(ActivityEntity.ConvertToDto(activity)));
    }
    
    public Task<ResultDto> DeleteActivityOnlineAsync(Guid activityId)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(async () => await WebServiceOrganisationData.DeleteActivityAsync(activityId));
    }
    
    public Task<ResultDto> UpdateActivityIsEnabledOnlineAsync(Guid activityId, bool isEnabled)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.UpdateActivityIsEnabledAsync(activityId, isEnabled));
    }

    public Task<bool> UpdatePaymentModeIsEnabledAsync(Guid paymentModeId, bool isEnabled)
    {
        return new PaymentModeDao().UpdateIsEnabledAsync(paymentModeId, isEnabled);
    }

    public Task<List<PaymentModeEntity>> GetAllPaymentModesAsync(PaymentModeFilter filter)
    {
        return new PaymentModeDao().GetAllAsync(filter);
    }
    
    public Task<PaymentModeEntity> FindPaymentModeAsync(Guid paymentModeId)
    {
        return new PaymentModeDao().FindAsync(paymentModeId);
    }
    
    public Task<List<PaymentModeEntity>> FindAllPaymentModesAsync(IEnumerable<Guid> paymentModeIds)
    {
        return new PaymentModeDao().FindAllAsync(paymentModeIds);
    }

    public Task<ResultDto> InsertOrUpdatePaymentModeOnlineAsync(PaymentModeEntity paymentModeEntity)
    {
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.InsertOrUpdatePaymentModeAsync(PaymentModeEntity.ConvertToDto(paymentModeEntity)));
    }

    public Task<ResultDto> UpdatePaymentModeIsEnabledOnlineAsync(Guid paymentModeId, bool isEnabled)
    {
        return SyncService
            .ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.UpdatePaymentModeIsEnabledAsync(paymentModeId, isEnabled));
    }

    public Task<ResultDto> DeletePaymentModeOnlineAsync(Guid paymentModeId)
    {
        return SyncService
            .ExecuteAndSyncOnlineFeature(async () => await WebServiceOrganisationData.DeletePaymentModeAsync(paymentModeId));
    }

    /// <summary>
    /// maxResultCount is passed unchanged to the DAO, and IsClosedAtAsync uses it to fetch at most
    /// one row.
    /// </summary>
    public async Task<List<ClosureEntity>> GetAllClosuresAsync(ClosureFilter filter, int maxResultCount = 0)
    {
        return await new ClosureDao().GetAllAsync(filter, maxResultCount);
    }
    
    public async Task<ClosureEntity> FindClosureAsync(Guid value)
    {
        return await new ClosureDao().FindAsync(value);
    }

    public Task<ResultDto> InsertOrUpdateClosureOnlineAsync(ClosureEntity closureEntity, List<Guid> regularAppointmentIdsToCancel)
    {
        // Sends the closure together with the regular appointments to cancel in one request, so
        // both reach the server in the same call.
        var request = new InsertUpdateClosureRequest(ClosureEntity.ConvertToDto(closureEntity), regularAppointmentIdsToCancel);
        return SyncService.ExecuteAndSyncOnlineFeature(() => WebServiceOrganisationData.InsertOrUpdateClosureAsync(request));
    }

    public async Task<ResultDto> DeleteClosureOnlineAsync(Guid closureId)
    {
        return await SyncService.ExecuteAndSyncOnlineFeature(async () => await WebServiceOrganisationData.DeleteClosureAsync(closureId));
    }

    /// <summary>
    /// Does nothing when the flag is already set: it returns success without any web call, so
    /// repeated calls are harmless. Otherwise it sets the flag on the locally read closure and
    /// sends the whole closure back.
    /// </summary>
    public async Task<ResultDto> MarkClosureWithMessagingClientsPerformedOnlineAsync(Guid closureId)
    {
        var closure = await FindClosureAsync(closureId);
        if (closure.IsMessagingClientsPerformed)
        {
            return ResultDto.Success();
        }

        closure.IsMessagingClientsPerformed = true;
        // The empty list means marking the messaging as done asks for no regular appointments to
        // be cancelled.
        return await InsertOrUpdateClosureOnlineAsync(closure, new List<Guid>());
    }

    /// <summary>
    /// A closure covers the date when it starts no later than the date and ends no earlier than it.
    /// Whether those bounds are inclusive depends on how the DAO applies MaxStartDate and
    /// MinEndDate. One match is enough to answer, so the query is capped at one row.
    /// </summary>
    public async Task<bool> IsClosedAtAsync(DateTime date)
    {
        var filter = new ClosureFilter
        {
            IncludeDeleted = false,
            MaxStartDate = date,
            MinEndDate = date
        };
        var closures = await GetAllClosuresAsync(filter, 1);
        return closures.Any();
    }

    public async Task<List<ClosureMessageEntity>> GetAllClosureMessagesAsync(ClosureMessageFilter filter)
    {
        return await new ClosureMessageDao().GetAllAsync(filter);
    }

    public async Task<ClosureMessageEntity> FindClosureMessageAsync(Guid closureMessageId)
    {
        return await new ClosureMessageDao().FindAsync(closureMessageId);
    }
    
    /// <summary>
    /// Writes only to the local store and does not go through SyncService, unlike the closure
    /// writes above.
    /// </summary>
    public async Task<bool> InsertOrUpdateClosureMessageLocallyAsync(ClosureMessageEntity closureMessageEntity)
    {
        return await new ClosureMessageDao().InsertOrReplaceAsync(closureMessageEntity);
    }
    
    /// <summary>
    /// Returns the first enabled, non-deleted message for the closure reason, or null when the
    /// reason has none; with several, the DAO's order decides.
    /// </summary>
    public async Task<ClosureMessageEntity> GetClosureMessageActiveByReasonIdAsync(Guid closureReasonId)
    {
        var filter = new ClosureMessageFilter
        {
            IncludeDeleted = false,
            ClosureReasonId = closureReasonId,
            IncludeDisabled = false
        };
        var closureMessages = await GetAllClosureMessagesAsync(filter);
        return closureMessages.FirstOrDefault();
    }
}
