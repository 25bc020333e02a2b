/*
 * Carries the user id, success and cancel URLs, promotion code and subscription level for a
 * checkout; nothing is validated here.
 */
using System;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Requests.Payment;

public class CheckoutRequest
{
    public Guid UserId { get; set; }
    public string SuccessUrl { get; set; }
    public string CancelUrl { get; set; }
    public string PromotionCode {get;set;}
    public SubscriptionLanrobexLevelEnum SubscriptionLevel { get; set;}
}
