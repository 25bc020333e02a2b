/*
 * Represents an organisation's level: a name, a numeric rank, two default markers and an image
 * reference. It converts to and from LevelDto, copying every field.
 */
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.App.DatabaseEntities.Base;

namespace Lanrobex.App.DatabaseEntities.OrganisationData
{
    public class LevelEntity : BaseEntity
    {
        public Guid OrganisationId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Rank is a plain int with no range check. For example, a DTO rank of 3 becomes an entity
        /// rank of 3, and a negative rank passes through just as well.
        /// </summary>
        public int Rank { get; set; }
        /// <summary>
        /// IsDefaultPuppy and IsDefaultAdult are independent bools. Nothing here limits how many
        /// levels of one organisation carry either flag.
        /// </summary>
        public bool IsDefaultPuppy { get; set; }
        public bool IsDefaultAdult { get; set; }
        /// <summary>
        /// OrganisationImageId is a non-nullable Guid, so a level created without setting it holds
        /// Guid.Empty rather than null.
        /// </summary>
        public Guid OrganisationImageId { get; set; }
        #region Methods

        /// <summary>
        /// A null DTO gives null. Otherwise all fields are copied, and the pending insert and
        /// update flags start false.
        /// </summary>
        public static LevelEntity ConvertToEntity(LevelDto? dto) => dto == null ? null : new LevelEntity()
        {
            OrganisationId = dto.OrganisationId,
            Name = dto.Name,
            Rank = dto.Rank,
            IsDefaultPuppy = dto.IsDefaultPuppy,
            IsDefaultAdult = dto.IsDefaultAdult,
            OrganisationImageId = dto.OrganisationImageId,

            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };

        /// <summary>
        /// The pending flags are not part of the DTO, so they are lost on this conversion.
        /// </summary>
        public static LevelDto? ConvertToDto(LevelEntity? entity) => entity == null ? null : new LevelDto()
        {
            Name = entity.Name,
            OrganisationId = entity.OrganisationId,
            IsDefaultAdult = entity.IsDefaultAdult,
            IsDefaultPuppy = entity.IsDefaultPuppy,
            OrganisationImageId = entity.OrganisationImageId,
            Rank = entity.Rank,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };

        #endregion
    }
}
