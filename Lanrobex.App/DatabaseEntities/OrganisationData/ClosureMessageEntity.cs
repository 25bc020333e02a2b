/*
 * Holds a message format linked to an organisation and a closure reason, and converts it field by
 * field to and from ClosureMessageDto.
 */
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class ClosureMessageEntity : BaseEntity
    {
        #region Fields

        public Guid OrganisationId { get; set; }
        /// <summary>
        /// The pair OrganisationId and ClosureReasonId is what links this format to a reason. This
        /// class does not require that pair to be unique.
        /// </summary>
        public Guid ClosureReasonId { get; set; }
        /// <summary>
        /// MessageFormat is nullable and copied as is; no formatting or placeholder handling
        /// happens here.
        /// </summary>
        public string? MessageFormat { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise the new entity has its pending insert and update flags
        /// cleared.
        /// </summary>
        public static ClosureMessageEntity ConvertToEntity(Application.Responses.OrganisationData.ClosureMessageDto? dto) => dto == null ? null : new ClosureMessageEntity()
        {
            OrganisationId = dto.OrganisationId,
            ClosureReasonId = dto.ClosureReasonId,
            MessageFormat = dto.MessageFormat,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The reverse mapping leaves out the pending flags, since only the base fields and the
        /// three message fields are copied.
        /// </summary>
        public static Application.Responses.OrganisationData.ClosureMessageDto? ConvertToDto(ClosureMessageEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.ClosureMessageDto()
        {
            OrganisationId = entity.OrganisationId,
            ClosureReasonId = entity.ClosureReasonId,
            MessageFormat = entity.MessageFormat,

            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
