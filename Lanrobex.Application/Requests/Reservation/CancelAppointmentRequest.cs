/*
 * Identifies an appointment to cancel by type, id and instance date, with a message; InstanceDate
 * is non-nullable here.
 */
using System;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Requests.Reservation;

public class CancelAppointmentRequest
{
    public DateTime InstanceDate { get; set; }
    public AppointmentTypeEnum AppointmentType { get; set; }
    public Guid AppointmentId { get; set; }
    public string CancelationMessage { get; set; }
}
