/*
 * Describes a named location of an organisation, with an optional address and the flags IsDefault
 * and IsClientAddress. It maps the location to and from LocationDto.
 */
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class LocationEntity : BaseEntity
    {
        #region Fields

        public Guid OrganisationId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Address is nullable, so a location can exist with only a Name. This class does not tie
        /// Address to IsClientAddress either way.
        /// </summary>
        public string? Address { get; set; }
        /// <summary>
        /// IsDefault is stored per row. Nothing in this class stops several locations of one
        /// organisation from having it set at once.
        /// </summary>
        public bool IsDefault { get; set; }
        public bool IsClientAddress { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise all fields are copied, and both pending flags are
        /// cleared on the new entity.
        /// </summary>
        public static LocationEntity ConvertToEntity(Application.Responses.OrganisationData.LocationDto? dto) => dto == null ? null : new LocationEntity()
        {
            OrganisationId = dto.OrganisationId,
            Name = dto.Name,
            Address = dto.Address,
            IsDefault = dto.IsDefault,
            IsClientAddress = dto.IsClientAddress,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// Copies the same five location fields plus the base fields; the pending flags are not
        /// carried over.
        /// </summary>
        public static Application.Responses.OrganisationData.LocationDto? ConvertToDto(LocationEntity? entity) => entity == null ? null : new Application.Responses.OrganisationData.LocationDto()
        {
            Name = entity.Name,
            OrganisationId = entity.OrganisationId,
            Address = entity.Address,
            IsDefault = entity.IsDefault,
            IsClientAddress = entity.IsClientAddress,

            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
