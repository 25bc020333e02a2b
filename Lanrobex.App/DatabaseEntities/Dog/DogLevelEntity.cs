/*
 * Records that a dog obtained a given level on a given date, as one row linking DogId to LevelId,
 * and maps it to and from DogLevelDto. ConvertToEntity copies the three fields and the inherited
 * Id, IsDeleted, IsEnabled and CreationDate, and clears both pending flags. ConvertToDto copies
 * them back without the flags. Both return null for null input.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Dog;

namespace Lanrobex.App.DatabaseEntities.Dog;

public class DogLevelEntity : BaseEntity
{
    // Name of the table of this entity
    public const string DbName = nameof(DogLevelEntity);

    public Guid DogId { get; set; }
    public Guid LevelId { get; set; }
    /// <summary>
    /// ObtainedDate is a plain DateTime, so every level record holds a concrete date.
    /// </summary>
    public DateTime ObtainedDate { get; set; }

    public static DogLevelEntity ConvertToEntity(DogLevelDto? dto)
    {
        if (dto == null) return null;

        return new DogLevelEntity
        {
            DogId  = dto.DogId,
            LevelId  = dto.LevelId,
            ObtainedDate  = dto.ObtainedDate,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };
    }

    public static DogLevelDto ConvertToDto(DogLevelEntity entity)
    {
        if (entity == null) return null;

        return new DogLevelDto
        {
            DogId = entity.DogId,
            LevelId = entity.LevelId,
            ObtainedDate = entity.ObtainedDate,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate
        };
    }
}
