/*
 * Holds a user id and a return URL for a payment portal request, with no validation.
 */
using System;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Requests.Payment;

public class PaymentPortalRequest
{
    public Guid UserId { get; set; }
    public string ReturnUrl { get; set; }
}
