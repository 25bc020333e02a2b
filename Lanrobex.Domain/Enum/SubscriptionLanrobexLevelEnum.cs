/*
 * Subscription levels; PRO, valued 1, is the only one, stored as "PRO".
 */
namespace Lanrobex.Domain.Enum;

public enum SubscriptionLanrobexLevelEnum
{
    [DbCode("PRO")]
    PRO = 1,
}
