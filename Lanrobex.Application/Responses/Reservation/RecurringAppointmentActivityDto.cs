using System;

namespace Lanrobex.Application.Responses.Reservation;

/// <summary>
/// A recurring appointment can be limited to some activities like a weekly planning. This DTO allows to assign multiple Activities and adjust the credit cost on the fly.
/// If there is no associated recurring appointment activity the client can reserve without having constraint about activities. Card credits are still debitted if applicable.
/// </summary>
#nullable disable
public class RecurringAppointmentActivityDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid RecurringAppointmentId { get; set; }
    public Guid ActivityId { get; set; }
    /// <summary>
    /// Credit cost charged when a reservation uses this activity on the linked recurring
    /// appointment.
    /// </summary>
    public int CostInUnit { get; set; }
}
