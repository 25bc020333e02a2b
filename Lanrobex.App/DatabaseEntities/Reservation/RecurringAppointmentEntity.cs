/*
 * Represents an appointment that repeats by a recurrence rule string on top of the shared
 * appointment members. It converts to and from RecurringAppointmentDto and hands the shared
 * members to the base fill methods.
 */
using System.Diagnostics;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

/// <summary>
/// Only changes how the debugger displays instances; it has no effect on conversion.
/// </summary>
[DebuggerDisplay("[{Name}, {StartDate}, {RecurrenceRule}]")]
public class RecurringAppointmentEntity : AppointmentBaseEntity
{
    /// <summary>
    /// Stored as a plain string; this class never parses it.
    /// </summary>
    public string RecurrenceRule { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static RecurringAppointmentEntity ConvertToEntity(RecurringAppointmentDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        var entity = new RecurringAppointmentEntity()
        {
            RecurrenceRule = dto.RecurrenceRule,
        };

        // The base fill runs after RecurrenceRule is set and writes only base members, so the rule
        // is kept and both pending flags end up false.
        entity.FillAppointmentBaseEntity(dto);

        return entity;
    }
        
    /// <summary>
    /// Converts the entity to a dto.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns></returns>
    public static RecurringAppointmentDto ConvertToDto(RecurringAppointmentEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        var dto = new RecurringAppointmentDto()
        {
            RecurrenceRule = entity.RecurrenceRule,
        };

        // The DTO is passed as its base type, so only shared members are written here;
        // RecurrenceRule was already set in the initializer above.
        entity.FillAppointmentBaseDto(dto);

        return dto;
    }
}
