/*
 * Subscription statuses numbered from 1, listing StripeSubscriptionStatusEnum's members in the
 * same order but offset by one.
 */
namespace Lanrobex.Domain.Enum;

public enum SubscriptionLanrobexStatusEnum
{
    Active = 1,
    PastDue,
    Unpaid,
    Canceled,
    Incomplete,
    IncompleteExpired,
    Trialing,
}
