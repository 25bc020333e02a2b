/*
 * Represents a single dated appointment with its own cancelation details and an optional recurring
 * appointment id and date. Besides converting to and from RegularAppointmentDto, it can be built
 * as a copy of any AppointmentBaseEntity. Such a copy keeps the source's shared members and
 * pending state.
 */
using System.Diagnostics;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

/// <summary>
/// Only changes the debugger display, to the name and start date.
/// </summary>
[DebuggerDisplay("[{Name} {StartDate}]")]
public class RegularAppointmentEntity : AppointmentBaseEntity
{
    /// <summary>
    /// The cancelation flag and its details are separate members, each copied on its own by both
    /// conversions.
    /// </summary>
    public bool IsCanceled { get; set; }
    public string CancelationMessage { get; set; }
    public Guid? CancelationUserId { get; set; }
    public DateTimeOffset? CancelationDate { get; set; }
    /// <summary>
    /// A nullable recurring appointment link and date; either can be null, and they are copied
    /// independently.
    /// </summary>
    public Guid? RecurringAppointmentId { get; set; }
    public DateTime? RecurringAppointmentDate { get; set; }

    /// <summary>
    /// Declared explicitly because adding the copy constructor removes the implicit parameterless
    /// one, which the object initializer in ConvertToEntity needs.
    /// </summary>
    public RegularAppointmentEntity()
    { }

    /// <summary>
    /// Calls the protected entity overload, so the shared members and pending flags come from the
    /// source while the cancelation and recurrence members keep their defaults. A null source gives
    /// a default entity.
    /// </summary>
    public RegularAppointmentEntity(AppointmentBaseEntity appointmentBase)
    {
        this.FillAppointmentBaseEntity(appointmentBase);
    }
    
    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static RegularAppointmentEntity ConvertToEntity(RegularAppointmentDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        var entity = new RegularAppointmentEntity()
        {
            IsCanceled = dto.IsCanceled,
            CancelationMessage = dto.CancelationMessage,
            CancelationUserId = dto.CancelationUserId,
            CancelationDate = dto.CancelationDate,
            RecurringAppointmentId = dto.RecurringAppointmentId,
            RecurringAppointmentDate = dto.RecurringAppointmentDate,
        };

        // The base fill runs after the initializer, writes none of the members set above and
        // clears the pending flags.
        entity.FillAppointmentBaseEntity(dto);

        return entity;
    }
        
    /// <summary>
    /// Converts the entity to a dto.
    /// </summary>
    /// <param name="entity">The entity.</param>
    /// <returns></returns>
    public static RegularAppointmentDto ConvertToDto(RegularAppointmentEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        var dto = new RegularAppointmentDto()
        {
            IsCanceled = entity.IsCanceled,
            CancelationMessage = entity.CancelationMessage,
            CancelationUserId = entity.CancelationUserId,
            CancelationDate = entity.CancelationDate,
            RecurringAppointmentId = entity.RecurringAppointmentId,
            RecurringAppointmentDate = entity.RecurringAppointmentDate,
        };

        // Writes the shared members into the same DTO; the pending flags are not transferred.
        entity.FillAppointmentBaseDto(dto);

        return dto;
    }
}
