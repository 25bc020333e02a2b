/*
 * Carries only the id of the regular appointment whose cancellation is to be reversed.
 */
using System;

namespace Lanrobex.Application.Requests.Reservation;

public class UncancelAppointmentRequest
{
    public Guid RegularAppointmentId { get; set; }
}
