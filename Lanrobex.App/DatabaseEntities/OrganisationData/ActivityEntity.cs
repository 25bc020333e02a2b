/*
 * Maps an activity, an id plus a name owned by one organisation, between its stored entity form
 * and ActivityDto in both directions, copying the base fields along with it.
 */
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class ActivityEntity : BaseEntity
    {
        public Guid OrganisationId { get; set; }
        public string Name { get; set; }

        #region Methods

        /// <summary>
        /// Returns null for a null DTO. Otherwise the new entity has HasPendingInsert and
        /// HasPendingUpdate set to false, so a converted entity starts with no pending changes.
        /// </summary>
        public static ActivityEntity ConvertToEntity(ActivityDto? dto) => dto == null ? null : new ActivityEntity()
        {
            OrganisationId = dto.OrganisationId,
            Name = dto.Name,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The pending flags are not carried into the DTO, so converting an entity to a DTO and
        /// back resets both flags to false.
        /// </summary>
        public static ActivityDto ConvertToDto(ActivityEntity? entity) => entity == null ? null : new ActivityDto()
        {
            Name = entity.Name,
            OrganisationId = entity.OrganisationId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
