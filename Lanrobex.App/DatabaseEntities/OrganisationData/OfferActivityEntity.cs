/*
 * Links one activity to one offer through their ids, with an optional unit count, and converts
 * this link to and from OfferActivityDto.
 */
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class OfferActivityEntity : BaseEntity
    {
        #region Fields

        public Guid ActivityId { get; set; }
        public Guid OfferId { get; set; }
        /// <summary>
        /// UnitCount stays null when unset and passes through both conversions as null, which keeps
        /// it distinct from an explicit 0.
        /// </summary>
        public int? UnitCount { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise both ids and UnitCount are copied, and the pending
        /// flags start false.
        /// </summary>
        public static OfferActivityEntity ConvertToEntity(Application.Responses.OrganisationData.OfferActivityDto? dto) => dto == null ? null : new OfferActivityEntity()
        {
            ActivityId = dto.ActivityId,
            OfferId = dto.OfferId,
            UnitCount = dto.UnitCount,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The reverse conversion copies the same ids and count but not the pending flags.
        /// </summary>
        public static Application.Responses.OrganisationData.OfferActivityDto? ConvertToDto(OfferActivityEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.OfferActivityDto()
        {
            ActivityId = entity.ActivityId,
            OfferId = entity.OfferId,
            UnitCount = entity.UnitCount,

            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
