/*
 * Recurrence intervals, weekly steps first then monthly ones; declaration order sets the values,
 * so EachWeek is 0 and Each12Months is 14.
 */
namespace Lanrobex.Domain.Enum;

public enum PeriodicityEnum
{
    EachWeek,

    Each2Weeks,

    Each3Weeks,

    Each4Weeks,

    Each5Weeks,

    Each6Weeks,

    Each7Weeks,

    Each8Weeks,

    EachMonth,

    Each2Months,

    Each3Months,

    Each4Months,

    Each6Months,

    Each9Months,

    Each12Months,
}
