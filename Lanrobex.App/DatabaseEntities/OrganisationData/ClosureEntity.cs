/*
 * Stores an organisation's closure period: a reason, start and end dates, an optional message with
 * its own start date, and two completion flags. It converts this data to and from ClosureDto.
 * Contains checks whether a moment falls inside the closure by handing the work to DateTimeRange.
 */
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class ClosureEntity : BaseEntity
    {
        #region Fields

        public Guid OrganisationId { get; set; }
        public Guid ClosureReasonId { get; set; }
        /// <summary>
        /// StartDate and EndDate are not checked against each other here; their order is whatever
        /// the DTO supplied.
        /// </summary>
        public DateTime StartDate { get; set; }
        public DateTime EndDate { get; set; }
        public string? Message { get; set; }
        /// <summary>
        /// MessageStartDate is copied separately from StartDate and does not have to equal it.
        /// </summary>
        public DateTime MessageStartDate { get; set; }
        /// <summary>
        /// Both flags default to false and are copied unchanged by both conversions; nothing in
        /// this class sets them.
        /// </summary>
        public bool IsMembershipExtensionPerformed { get; set; }
        public bool IsMessagingClientsPerformed { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise every closure field and base field is copied, and both
        /// pending flags start false.
        /// </summary>
        public static ClosureEntity ConvertToEntity(Application.Responses.OrganisationData.ClosureDto? dto) => dto == null ? null : new ClosureEntity()
        {
            OrganisationId = dto.OrganisationId,
            ClosureReasonId = dto.ClosureReasonId,
            StartDate = dto.StartDate,
            EndDate = dto.EndDate,
            Message = dto.Message,
            MessageStartDate = dto.MessageStartDate,
            IsMembershipExtensionPerformed = dto.IsMembershipExtensionPerformed,
            IsMessagingClientsPerformed = dto.IsMessagingClientsPerformed,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The pending flags are dropped in this direction, as in the other entity conversions.
        /// </summary>
        public static Application.Responses.OrganisationData.ClosureDto? ConvertToDto(ClosureEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.ClosureDto()
        {
            OrganisationId = entity.OrganisationId,
            ClosureReasonId = entity.ClosureReasonId,
            StartDate = entity.StartDate,
            EndDate = entity.EndDate,
            Message = entity.Message,
            MessageStartDate = entity.MessageStartDate,
            IsMembershipExtensionPerformed = entity.IsMembershipExtensionPerformed,
            IsMessagingClientsPerformed = entity.IsMessagingClientsPerformed,

            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
        };

        /// <summary>
        /// A new DateTimeRange is built from StartDate and EndDate on each call. Whether the two
        /// bounds count as inside depends on that range's Contains, not on this class.
        /// </summary>
        public bool Contains(DateTime dateTime) => new Domain.Models.DateTimeRange(StartDate, EndDate).Contains(dateTime);

        #endregion
    }
}
