/*
 * Holds a named offer of an organisation with an optional duration reference, and converts it to
 * and from OfferDto.
 */
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class OfferEntity : BaseEntity
    {
        #region Fields

        public Guid OrganisationId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// DurationId is a nullable Guid, so an offer may have no duration. A null value is copied
        /// unchanged through both conversions.
        /// </summary>
        public Guid? DurationId { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise the fields are copied, and HasPendingInsert and
        /// HasPendingUpdate are set to false.
        /// </summary>
        public static OfferEntity ConvertToEntity(Application.Responses.OrganisationData.OfferDto? dto) => dto == null ? null : new OfferEntity()
        {
            OrganisationId = dto.OrganisationId,
            Name = dto.Name,
            DurationId = dto.DurationId,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The reverse mapping leaves out the pending flags.
        /// </summary>
        public static Application.Responses.OrganisationData.OfferDto? ConvertToDto(OfferEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.OfferDto()
        {
            Name = entity.Name,
            OrganisationId = entity.OrganisationId,
            DurationId = entity.DurationId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
