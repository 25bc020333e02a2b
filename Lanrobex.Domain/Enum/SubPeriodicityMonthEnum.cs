/*
 * Monthly placement options: XOfMonth, FirstOfMonth or LastOfMonth.
 */
namespace Lanrobex.Domain.Enum
{
    public enum SubPeriodicityMonthEnum
    {
        XOfMonth,

        FirstOfMonth,

        LastOfMonth
    }
}
