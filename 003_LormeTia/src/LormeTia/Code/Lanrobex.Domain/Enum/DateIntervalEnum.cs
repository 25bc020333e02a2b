namespace Lanrobex.Domain.Enum;

public enum DateIntervalEnum
{
    ByDay,

    ByWeek,

    ByMonth
}
