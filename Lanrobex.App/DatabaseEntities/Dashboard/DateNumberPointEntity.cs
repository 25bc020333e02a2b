/*
 * Represents one point of a date-based series: a period start date and a count. A mapper can
 * create it through the Obsolete-marked parameterless constructor, or code can build it directly
 * with both values.
 */
using System.Diagnostics;

namespace Lanrobex.App.DatabaseEntities.Dashboard;

[DebuggerDisplay("{PeriodStartDate} {Count}")]
public class DateNumberPointEntity
{
    [Obsolete("Constructor for SQL")]
    public DateNumberPointEntity()
    {
    }

    public DateNumberPointEntity(DateTime periodStartDate, int count)
    {
        PeriodStartDate = periodStartDate;
        Count = count;
    }

    public DateTime PeriodStartDate { get; set; }
    public int Count { get; set; }
}
