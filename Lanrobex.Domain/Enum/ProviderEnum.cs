/*
 * External providers; Stripe, valued 1, is the only one, stored as "STRIPE".
 */
namespace Lanrobex.Domain.Enum;

public enum ProviderEnum
{
    [DbCode("STRIPE")]
    Stripe = 1,
}
