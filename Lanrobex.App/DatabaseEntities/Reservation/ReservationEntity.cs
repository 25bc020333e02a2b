/*
 * Records one client's reservation on a regular appointment. It holds an optional dog and
 * membership activity, the channel, which audience it was booked under, its unit cost and price,
 * and cancelation details. ConvertToEntity and ConvertToDto map each member to the member of the
 * same name and return null for null input. They differ only in the pending flags: an entity built
 * from a DTO always has them false, and the DTO never receives them.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.DatabaseEntities.Reservation;

public class ReservationEntity : BaseEntity
{
    public Guid ClientId { get; set; }
    /// <summary>
    /// Nullable, so a reservation may have no dog; the value is copied as-is in both directions.
    /// </summary>
    public Guid? DogId { get; set; }
    /// <summary>
    /// Non-nullable, so every reservation carries a regular appointment key; an unset key is
    /// Guid.Empty.
    /// </summary>
    public Guid RegularAppointmentId { get; set; }

    /// <summary>
    /// The property has the same name as its enum type; C# resolves the bare name to the property
    /// or to the type from context, so both uses compile. It is nullable and copied unchanged.
    /// </summary>
    public ReservationChannelEnum? ReservationChannelEnum { get; set; }
    public Guid? MembershipActivityId { get; set; }

    /// <summary>
    /// A DateTimeOffset keeps its offset, unlike the DateTime StartDate of the appointment
    /// entities.
    /// </summary>
    public DateTimeOffset ReservationDate { get; set; }

    /// <summary>
    /// Three separate audience flags; the conversions copy them without checking how many are set.
    /// </summary>
    public bool IsActiveClientReservation { get; set; }
    public bool IsInactiveClientReservation { get; set; }
    public bool IsProspectReservation { get; set; }

    /// <summary>
    /// CostInUnit is an integer unit count and Price is an optional decimal amount; both are copied
    /// unchanged.
    /// </summary>
    public int CostInUnit { get; set; }
    public decimal? Price { get; set; }

    public bool IsCanceled { get; set; }
        
    public string CancelationMessage { get; set; }
    public Guid? CancelationUserId { get; set; }
    public DateTimeOffset? CancelationDate { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static ReservationEntity ConvertToEntity(ReservationDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        // The pending insert and update flags are always reset to false here.
        return new ReservationEntity()
        {
            ClientId = dto.ClientId,
            DogId = dto.DogId,
            RegularAppointmentId = dto.RegularAppointmentId,
            ReservationChannelEnum = dto.ReservationChannelEnum,
            MembershipActivityId = dto.MembershipActivityId,
            ReservationDate = dto.ReservationDate,
            IsActiveClientReservation = dto.IsActiveClientReservation,
            IsInactiveClientReservation = dto.IsInactiveClientReservation,
            IsProspectReservation = dto.IsProspectReservation,
            CostInUnit = dto.CostInUnit,
            Price = dto.Price,
            IsCanceled = dto.IsCanceled,
            CancelationMessage = dto.CancelationMessage,
            CancelationUserId = dto.CancelationUserId,
            CancelationDate = dto.CancelationDate,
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
    public static ReservationDto ConvertToDto(ReservationEntity entity)
    {
        if (entity == null)
        {
            return null;
        }

        // The members are listed in a different order from ConvertToEntity, but each maps to the
        // member of the same name, and the pending flags are left out.
        return new ReservationDto()
        {
            RegularAppointmentId = entity.RegularAppointmentId,
            CancelationUserId = entity.CancelationUserId,
            CancelationMessage = entity.CancelationMessage,
            CancelationDate = entity.CancelationDate,
            ClientId = entity.ClientId,
            CostInUnit = entity.CostInUnit,
            Price = entity.Price,
            DogId = entity.DogId,
            IsActiveClientReservation = entity.IsActiveClientReservation,
            IsCanceled = entity.IsCanceled,
            IsInactiveClientReservation = entity.IsInactiveClientReservation,
            IsProspectReservation = entity.IsProspectReservation,
            MembershipActivityId = entity.MembershipActivityId,
            ReservationChannelEnum = entity.ReservationChannelEnum,
            ReservationDate = entity.ReservationDate,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
        };
    }
}
