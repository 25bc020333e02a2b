/*
 * Holds an organisation's reservation settings: an on/off switch, three default hour counts, two
 * reservation quotas with the message for each when it is exceeded, and whether levels are shown
 * to clients. ConvertToEntity and ConvertToDto copy all ten settings and the base fields one to
 * one, with no checks or defaults added.
 */
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class ReservationConfigurationEntity : BaseEntity
    {
        #region Fields

        public Guid OrganisationId { get; set; }
        /// <summary>
        /// IsReservationEnabled is independent of the other settings, which keep their values when
        /// it is false.
        /// </summary>
        public bool IsReservationEnabled { get; set; }
        /// <summary>
        /// The three hour counts are plain ints with no range check, so a DTO value of 48 or -1
        /// reaches the entity unchanged. What zero or a negative count means is not decided in this
        /// class.
        /// </summary>
        public int DefaultHourCountBeforeOpeningReservations { get; set; }
        public int DefaultHourCountBeforeClosingReservations { get; set; }
        public int DefaultHourCountBeforePreventingCancelations { get; set; }
        /// <summary>
        /// The two quotas are ints as well; a quota that was never set holds 0.
        /// </summary>
        public int QuotaReservationCountPerProspect { get; set; }
        public int QuotaReservationCountPerInactiveClient { get; set; }
        /// <summary>
        /// These messages are non-nullable by annotation only, so a null coming from the DTO is
        /// still copied as null.
        /// </summary>
        public string MessageOnQuotaReservationCountExceededForProspects { get; set; }
        public string MessageOnQuotaReservationCountExceededForInactiveClients { get; set; }
        public bool ShowLevelsToClients { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise all ten settings and the base fields are copied, and
        /// both pending flags start false.
        /// </summary>
        public static ReservationConfigurationEntity ConvertToEntity(Application.Responses.OrganisationData.ReservationConfigurationDto? dto) => dto == null ? null : new ReservationConfigurationEntity()
        {
            OrganisationId = dto.OrganisationId,
            IsReservationEnabled = dto.IsReservationEnabled,
            DefaultHourCountBeforeOpeningReservations = dto.DefaultHourCountBeforeOpeningReservations,
            DefaultHourCountBeforeClosingReservations = dto.DefaultHourCountBeforeClosingReservations,
            DefaultHourCountBeforePreventingCancelations = dto.DefaultHourCountBeforePreventingCancelations,
            QuotaReservationCountPerProspect = dto.QuotaReservationCountPerProspect,
            QuotaReservationCountPerInactiveClient = dto.QuotaReservationCountPerInactiveClient,
            MessageOnQuotaReservationCountExceededForProspects = dto.MessageOnQuotaReservationCountExceededForProspects,
            MessageOnQuotaReservationCountExceededForInactiveClients = dto.MessageOnQuotaReservationCountExceededForInactiveClients,
            ShowLevelsToClients = dto.ShowLevelsToClients,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The fields are assigned in a different order from ConvertToEntity. The order has no
        /// effect because each assignment stands alone, but a new setting has to be added to both
        /// methods. The pending flags are not copied.
        /// </summary>
        public static Application.Responses.OrganisationData.ReservationConfigurationDto? ConvertToDto(ReservationConfigurationEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.ReservationConfigurationDto()
        {
            DefaultHourCountBeforeClosingReservations = entity.DefaultHourCountBeforeClosingReservations,
            DefaultHourCountBeforeOpeningReservations = entity.DefaultHourCountBeforeOpeningReservations,
            DefaultHourCountBeforePreventingCancelations = entity.DefaultHourCountBeforePreventingCancelations,
            QuotaReservationCountPerProspect = entity.QuotaReservationCountPerProspect,
            QuotaReservationCountPerInactiveClient = entity.QuotaReservationCountPerInactiveClient,
            MessageOnQuotaReservationCountExceededForProspects = entity.MessageOnQuotaReservationCountExceededForProspects,
            MessageOnQuotaReservationCountExceededForInactiveClients = entity.MessageOnQuotaReservationCountExceededForInactiveClients,
            ShowLevelsToClients = entity.ShowLevelsToClients,

            IsReservationEnabled = entity.IsReservationEnabled,
            OrganisationId = entity.OrganisationId,

            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
