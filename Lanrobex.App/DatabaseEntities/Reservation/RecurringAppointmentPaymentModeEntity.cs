/*
 * Associates a recurring appointment with a payment mode through two Guid keys and maps it to and
 * from RecurringAppointmentPaymentModeDto, with null mapping to null in both directions.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

public class RecurringAppointmentPaymentModeEntity : BaseEntity
{
    public Guid RecurringAppointmentId { get; set; }
    /// <summary>
    /// Unset keys arrive as Guid.Empty and are copied without validation in both directions.
    /// </summary>
    public Guid PaymentModeId { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static RecurringAppointmentPaymentModeEntity ConvertToEntity(RecurringAppointmentPaymentModeDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        // Every entity built here has its pending insert and update flags cleared, whatever state
        // the source had before it became a DTO.
        return new RecurringAppointmentPaymentModeEntity()
        {
            RecurringAppointmentId = dto.RecurringAppointmentId,
            PaymentModeId = dto.PaymentModeId,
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
    public static RecurringAppointmentPaymentModeDto ConvertToDto(RecurringAppointmentPaymentModeEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        // Only the identity, audit and two key members are copied; the pending state stays behind
        // on the entity.
        return new RecurringAppointmentPaymentModeDto()
        {
            RecurringAppointmentId = entity.RecurringAppointmentId,
            PaymentModeId = entity.PaymentModeId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
        };
    }
}
