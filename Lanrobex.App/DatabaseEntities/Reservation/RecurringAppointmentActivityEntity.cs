/*
 * Links a recurring appointment to an activity with a cost in units. It converts between this
 * entity and RecurringAppointmentActivityDto in both directions and returns null for null input
 * either way.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

public class RecurringAppointmentActivityEntity : BaseEntity
{
    public Guid RecurringAppointmentId { get; set; }
    public Guid ActivityId { get; set; }
    /// <summary>
    /// An integer unit cost, copied unchanged both ways. No range check is made, so zero or
    /// negative values pass through.
    /// </summary>
    public int CostInUnit { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static RecurringAppointmentActivityEntity ConvertToEntity(RecurringAppointmentActivityDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        // Entities built from a DTO always start with both pending flags false.
        return new RecurringAppointmentActivityEntity()
        {
            RecurringAppointmentId = dto.RecurringAppointmentId,
            ActivityId = dto.ActivityId,
            CostInUnit = dto.CostInUnit,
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
    public static RecurringAppointmentActivityDto ConvertToDto(RecurringAppointmentActivityEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        // The DTO receives only the identity, link and cost members and none of the pending flags.
        // Converting it back therefore yields false flags, whatever this entity held.
        return new RecurringAppointmentActivityDto()
        {
            ActivityId = entity.ActivityId,
            CostInUnit = entity.CostInUnit,
            RecurringAppointmentId = entity.RecurringAppointmentId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
        };
    }
}
