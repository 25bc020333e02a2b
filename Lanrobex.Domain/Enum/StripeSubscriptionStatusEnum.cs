/*
 * Stripe subscription statuses, each tagged with its Stripe string, which GetStripeValue reads and
 * ConvertFromStripeValueSafe matches exactly.
 */
namespace Lanrobex.Domain.Enum;

public enum StripeSubscriptionStatusEnum
{
    [StripeValue("active")]
    Active,

    [StripeValue("past_due")]
    PastDue,

    [StripeValue("unpaid")]
    Unpaid,

    [StripeValue("canceled")]
    Canceled,

    [StripeValue("incomplete")]
    Incomplete,

    [StripeValue("incomplete_expired")]
    IncompleteExpired,

    [StripeValue("trialing")]
    Trialing,
}
