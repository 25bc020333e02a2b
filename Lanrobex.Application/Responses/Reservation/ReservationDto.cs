/*
 * Records a client's reservation on a regular appointment. It holds an optional dog and membership
 * activity, the channel, the unit cost, an optional price, cancelation details, and three flags
 * for active-client, inactive-client or prospect reservations.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.Reservation;

public class ReservationDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid ClientId { get; set; }
    public Guid? DogId { get; set; }
    public Guid RegularAppointmentId { get; set; }
    public ReservationChannelEnum? ReservationChannelEnum { get; set; }
    /// <summary>
    /// MembershipActivityId is nullable, so a reservation need not draw on a membership activity.
    /// </summary>
    public Guid? MembershipActivityId { get; set; }
    public DateTimeOffset ReservationDate { get; set; }
    public bool IsActiveClientReservation { get; set; }
    public bool IsInactiveClientReservation { get; set; }
    public bool IsProspectReservation { get; set; }
    public int CostInUnit { get; set; }
    public decimal? Price { get; set; }
    public bool IsCanceled { get; set; }
    public string? CancelationMessage { get; set; }
    public Guid? CancelationUserId { get; set; }
    public DateTimeOffset? CancelationDate { get; set; }

}
