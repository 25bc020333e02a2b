using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.App.DatabaseEntities.Reservation;

/// <summary>
/// This link row pairs a regular appointment with a payment mode by id.
/// </summary>
public class RegularAppointmentPaymentModeEntity : BaseEntity
{
    public Guid RegularAppointmentId { get; set; }
    public Guid PaymentModeId { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static RegularAppointmentPaymentModeEntity ConvertToEntity(RegularAppointmentPaymentModeDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        // A null dto returns null. The new entity never starts with a pending insert or update.
        return new RegularAppointmentPaymentModeEntity()
        {
            RegularAppointmentId = dto.RegularAppointmentId,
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
    public static RegularAppointmentPaymentModeDto ConvertToDto(RegularAppointmentPaymentModeEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        // Only identity, state and the two ids reach the dto; the pending flags are left behind.
        return new RegularAppointmentPaymentModeDto()
        {
            RegularAppointmentId = entity.RegularAppointmentId,
            PaymentModeId = entity.PaymentModeId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
        };
    }
}
