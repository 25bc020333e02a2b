/*
 * Lists the reservation ids to cancel, together with one cancellation message for all of them.
 */
using System;
using Lanrobex.Domain.Enum;
using System.Collections.Generic;

namespace Lanrobex.Application.Requests.Reservation;

public class CancelReservationRequest
{
    public List<Guid> ReservationIds { get; set; }
    public string CancelationMessage { get; set; }
}
