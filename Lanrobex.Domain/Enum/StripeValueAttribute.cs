/*
 * Attribute attaching a Stripe status string to an enum member, read by GetStripeValue.
 */
using System;

namespace Lanrobex.Domain.Enum;

public class StripeValueAttribute : Attribute
{
    public string StripeValue { get; private set; }

    public StripeValueAttribute(string stripeValue)
    {
        StripeValue = stripeValue;
    }
}
