/*
 * Declares the organisation configuration contract, grouped by entity: images, reservation
 * configuration, levels, locations, offers and their activities, activities, payment modes,
 * closures and closure messages. Reads return entities or lists, found by id, by id set or through
 * a filter. Every method named Online returns a ResultDto, while the local updates return a bool
 * or the entity, so callers check outcomes differently on each path. Three Can- methods take the
 * same arguments as the Online action they are named after.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using SQLite;

namespace Lanrobex.App.Services.OrganisationDataService
{
    public interface IOrganisationDataService
    {
        Task<List<OrganisationImageEntity>> GetAllOrganisationImageAsync(OrganisationImageFilter filter);
        /// <summary>
        /// Two overloads differ only in a nullable or a plain Guid, so a caller holding a Guid?
        /// gets the first and a Guid the second.
        /// </summary>
        Task<OrganisationImageEntity> FindOrganisationImageAsync(Guid? id);
        Task<OrganisationImageEntity> FindOrganisationImageAsync(Guid id);
        Task<List<OrganisationImageEntity>> FindAllOrganisationImagesAsync(IEnumerable<Guid> organisationImageIds);
        Task<ResultDto> DeleteOrganisationImageOnlineAsync(Guid organisationImageId);
        Task<ResultDto> InsertOrUpdateOrganisationImageOnlineAsync(OrganisationImageEntity organisationImageEntity);
        /// <summary>
        /// One local entry point for insert, replace or delete of an image. existingId is nullable
        /// and the optional SQLiteConnection lets the call join a caller's transaction. It returns
        /// the resulting entity rather than a ResultDto.
        /// </summary>
        Task<OrganisationImageEntity> InsertOrReplaceOrDeleteOrganisationImageLocallyAsync(Guid? existingId, Guid organisationId, string descriptionEn, string descriptionFr, ImageContentTypeEnum imageContentType, string imageBase64, SQLiteConnection transaction = null);

        /// <summary>
        /// Takes no id or filter, so it yields one configuration entity.
        /// </summary>
        Task<ReservationConfigurationEntity> GetReservationConfigurationAsync();
        Task<ResultDto> UpdateReservationConfigurationOnlineAsync(ReservationConfigurationEntity reservationConfigurationEntity);

        Task<List<LevelEntity>> GetAllLevelsAsync(LevelFilter filter);
        Task<LevelEntity> FindLevelAsync(Guid levelId);
        Task<List<LevelEntity>> FindAllLevelsAsync(IEnumerable<Guid> levelIds);
        /// <summary>
        /// Picks a level from the organisation, an optional dog birth date and a reference date, so
        /// the same dog can map to different levels for different reference dates.
        /// </summary>
        Task<LevelEntity> GetLevelByDefaultAsync(Guid organisationId, DateTime? dogBirthDate, DateTime dateReference);

        /// <summary>
        /// Precedes DeleteLevelOnlineAsync with the same id argument and returns a ResultDto of its
        /// own.
        /// </summary>
        Task<ResultDto> CanDeleteLevelOnlineAsync(Guid levelId);
        Task<ResultDto> DeleteLevelOnlineAsync(Guid levelId);
        Task<ResultDto> InsertOrUpdateLevelOnlineAsync(LevelEntity levelEntity);
        /// <summary>
        /// Paired with UpdateLevelIsEnabledOnlineAsync, taking the same id and flag.
        /// </summary>
        Task<ResultDto> CanUpdateLevelIsEnabledOnlineAsync(Guid levelId, bool isEnabled);
        Task<ResultDto> UpdateLevelIsEnabledOnlineAsync(Guid levelId, bool isEnabled);

        Task<List<LocationEntity>> GetAllLocationsAsync(LocationFilter locationFilter);
        /// <summary>
        /// Local toggle returning bool; its online counterpart, UpdateLocationIsEnabledOnlineAsync,
        /// returns a ResultDto instead.
        /// </summary>
        Task<bool> UpdateLocationIsEnabledAsync(Guid locationId, bool isEnabled);
        Task<LocationEntity> FindLocationAsync(Guid locationId);
        /// <summary>
        /// Takes no argument, unlike the other location lookups, which all need an id or a filter.
        /// </summary>
        Task<LocationEntity> FindLocationClientAsync();
        Task<List<LocationEntity>> FindAllLocationsAsync(IEnumerable<Guid> locationIds);
        Task<ResultDto> InsertOrUpdateLocationOnlineAsync(LocationEntity locationEntity);
        Task<ResultDto> DeleteLocationOnlineAsync(Guid locationId);
        Task<ResultDto> UpdateLocationIsEnabledOnlineAsync(Guid locationId, bool isEnabled);

        Task<OfferEntity> FindOfferAsync(Guid offerId);
        Task<List<OfferEntity>> GetAllOffersAsync(OfferFilter filter);
        Task<bool> UpdateOfferIsEnabledAsync(Guid offerId, bool isEnabled);
        /// <summary>
        /// Sends an offer together with its activity list in one call, so both are submitted as one
        /// request.
        /// </summary>
        Task<ResultDto> InsertOrUpdateOfferWithActivitiesOnlineAsync(OfferEntity offerEntity, List<OfferActivityEntity> offerActivityEntities);
        Task<ResultDto> DeleteOfferOnlineAsync(Guid offerId);
        Task<ResultDto> UpdateOfferIsEnabledOnlineAsync(Guid offerId, bool isEnabled);
        /// <summary>
        /// Async and string-returning, so building the validity text may require awaited reads.
        /// </summary>
        Task<string> GetOfferValidityDescription(OfferEntity offerEntity);

        /// <summary>
        /// Synchronous; unitCount is nullable, so callers may pass an activity with no unit count.
        /// </summary>
        string GetActivityUnitCountDescription(string activityName, int? unitCount);
        Task<List<string>> GetActivityDescriptionsAsync(Guid offerId);
        Task<List<OfferActivityEntity>> GetAllOfferActivityAsync(OfferActivityFilter filter);

        Task<ActivityEntity> FindActivityAsync(Guid id);
        Task<List<ActivityEntity>> FindAllActivitiesAsync(IEnumerable<Guid> ids);
        Task<List<ActivityEntity>> GetAllActivitiesAsync(ActivityFilter filter);
        Task<ResultDto> InsertOrUpdateActivityOnlineAsync(ActivityEntity activityEntity);
        Task<ResultDto> DeleteActivityOnlineAsync(Guid value);
        Task<ResultDto> UpdateActivityIsEnabledOnlineAsync(Guid value, bool isEnabled);
        /// <summary>
        /// Local bool toggle matching UpdateActivityIsEnabledOnlineAsync on the online side.
        /// </summary>
        Task<bool> UpdateActivityIsEnabledAsync(Guid activityId, bool isEnabled);
        Task<ResultDto> CanDeleteActivityOnlineAsync(Guid value);

        Task<List<PaymentModeEntity>> GetAllPaymentModesAsync(PaymentModeFilter paymentModeFilter);
        Task<bool> UpdatePaymentModeIsEnabledAsync(Guid paymentModeId, bool isEnabled);
        Task<PaymentModeEntity> FindPaymentModeAsync(Guid paymentModeId);
        Task<List<PaymentModeEntity>> FindAllPaymentModesAsync(IEnumerable<Guid> paymentModeIds);
        Task<ResultDto> InsertOrUpdatePaymentModeOnlineAsync(PaymentModeEntity paymentModeEntity);
        Task<ResultDto> DeletePaymentModeOnlineAsync(Guid paymentModeId);
        Task<ResultDto> UpdatePaymentModeIsEnabledOnlineAsync(Guid paymentModeId, bool isEnabled);

        /// <summary>
        /// maxResultCount defaults to 0 when omitted, as in the other list methods with this
        /// parameter.
        /// </summary>
        Task<List<ClosureEntity>> GetAllClosuresAsync(ClosureFilter filter, int maxResultCount = 0);
        Task<ClosureEntity> FindClosureAsync(Guid closureId);
        /// <summary>
        /// Besides the closure, takes the regular appointment ids to cancel with it, so closing a
        /// period and cancelling its appointments form one request.
        /// </summary>
        Task<ResultDto> InsertOrUpdateClosureOnlineAsync(ClosureEntity closureEntity, List<Guid> regularAppointmentIdsToCancel);
        Task<ResultDto> DeleteClosureOnlineAsync(Guid closureId);
        Task<ResultDto> MarkClosureWithMessagingClientsPerformedOnlineAsync(Guid closureId);
        /// <summary>
        /// Answers a yes/no question for one date rather than returning closure entities.
        /// </summary>
        Task<bool> IsClosedAtAsync(DateTime date);

        Task<List<ClosureMessageEntity>> GetAllClosureMessagesAsync(ClosureMessageFilter filter);
        Task<ClosureMessageEntity> FindClosureMessageAsync(Guid closureMessageId);
        /// <summary>
        /// Local write returning bool, unlike the ResultDto returned by the online closure methods.
        /// </summary>
        Task<bool> InsertOrUpdateClosureMessageLocallyAsync(ClosureMessageEntity closureMessageEntity);
        /// <summary>
        /// Looks up the active message for a closure reason id, returning one entity.
        /// </summary>
        Task<ClosureMessageEntity> GetClosureMessageActiveByReasonIdAsync(Guid closureReasonId);
    }
}
