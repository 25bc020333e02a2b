/*
 * Holds a message and an optional reservation Guid given as the reason for a membership change.
 */
using System;

namespace Lanrobex.Application.Requests.Client;

public class MembershipChangeReasonDto
{
    public string Message { get; set; }
    public Guid? ReservationId { get; set; }
}
