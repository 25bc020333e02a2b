/*
 * A chart point holding a count for a period, with a separate X-axis date so the point can be
 * drawn somewhere other than its period start.
 */
using System.Diagnostics;
using Lanrobex.App.DatabaseEntities.Dashboard;

namespace Lanrobex.App.Services.Dashboard;

[DebuggerDisplay("{PeriodStartDate} {Count}")]
public class DateNumberPoint(DateTime xAxisDate, DateTime periodStartDate, int count)
{
    public DateTime XAxisDate { get; } = xAxisDate;

    public DateTime PeriodStartDate { get; set; } = periodStartDate;

    public int Count { get; set; } = count;

    /// <summary>
    /// Places the point at its own period start. The overload below takes any X-axis date while
    /// keeping the entity's period start and count.
    /// </summary>
    public static DateNumberPoint Convert(DateNumberPointEntity reservationPoint)
    {
        return Convert(reservationPoint, reservationPoint.PeriodStartDate);
    }

    public static DateNumberPoint Convert(DateNumberPointEntity reservationPoint, DateTime xAxisDate)
    {
        return new DateNumberPoint(
            xAxisDate,
            reservationPoint.PeriodStartDate,
            reservationPoint.Count);
    }
}
