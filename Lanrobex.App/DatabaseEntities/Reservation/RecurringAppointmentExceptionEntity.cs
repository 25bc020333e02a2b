/*
 * Records one date excluded from a recurring appointment and converts it to and from
 * RecurringAppointmentExceptionDto, with null mapping to null in both directions.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

public class RecurringAppointmentExceptionEntity : BaseEntity
{
    public Guid RecurringAppointmentId { get; set; }
    /// <summary>
    /// A DateTime copied as-is, so any time part and its Kind pass through unchanged; no time-zone
    /// or date-only adjustment is made here.
    /// </summary>
    public DateTime ExceptionDate { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static RecurringAppointmentExceptionEntity ConvertToEntity(RecurringAppointmentExceptionDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        // The pending insert and update flags are reset to false on every entity built from a DTO,
        // whatever the entity that produced the DTO held.
        return new RecurringAppointmentExceptionEntity()
        {
            RecurringAppointmentId = dto.RecurringAppointmentId,
            ExceptionDate = dto.ExceptionDate,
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
    public static RecurringAppointmentExceptionDto ConvertToDto(RecurringAppointmentExceptionEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        // The DTO receives no pending flags, so a round trip through it loses this entity's
        // pending state.
        return new RecurringAppointmentExceptionDto()
        {
            RecurringAppointmentId = entity.RecurringAppointmentId,
            ExceptionDate = entity.ExceptionDate,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
        };
    }
}
