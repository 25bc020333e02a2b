/*
 * State of a sync delay: expired, valid but near its limit, or valid.
 */
namespace Lanrobex.Domain.Enum;

public enum SyncDelayLimitEnum
{
    Expired,

    ValidAndApproachingLimit,

    Valid
}
