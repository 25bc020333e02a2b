/*
 * Identifies a client and an appointment, by type, id and optional instance date, for a lookup of
 * applicable memberships.
 */
using System;
using Lanrobex.Domain.Enum;
namespace Lanrobex.Application.Requests.Reservation;

public class MembershipApplicableToAppointmentRequest
{
    public AppointmentTypeEnum AppointmentType { get; set; }
    public Guid AppointmentId { get; set; }
    public Guid ClientId { get; set; }
    public DateTime? InstanceDate { get; set; }
}
