/*
 * Calendar interval units from Day up to Year, valued 0 to 4.
 */
namespace Lanrobex.Domain.Enum;

public enum DateIntervalEnum
{
    Day,

    Week,

    Month,

    Quarter,

    Year
}
