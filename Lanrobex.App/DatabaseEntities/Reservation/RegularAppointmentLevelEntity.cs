using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

public class RegularAppointmentLevelEntity : BaseEntity
{
    /// <summary>
    /// Both ids are plain Guids; no reference to the linked rows is kept.
    /// </summary>
    public Guid RegularAppointmentId { get; set; }
    public Guid LevelId { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static RegularAppointmentLevelEntity ConvertToEntity(RegularAppointmentLevelDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        // A null dto returns null, and the pending flags always start false.
        return new RegularAppointmentLevelEntity()
        {
            RegularAppointmentId = dto.RegularAppointmentId,
            LevelId = dto.LevelId,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false,
        };
    }
        
    /// <summary>
    /// Converts the entity to a dto.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns></returns>
    public static RegularAppointmentLevelDto ConvertToDto(RegularAppointmentLevelEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        // Pending flags are dropped here, so a round trip through the dto returns an entity with
        // both flags false.
        return new RegularAppointmentLevelDto()
        {
            RegularAppointmentId = entity.RegularAppointmentId,
            LevelId = entity.LevelId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
        };
    }
}
