/*
 * An immutable half-open period [start, end) of DateTime values. The constructor rejects reversed
 * or empty ranges, so Contains can test membership with two comparisons.
 */
using System.Diagnostics;

namespace Lanrobex.Domain.Models;

/// <summary>
/// A DateTime period.
/// </summary>
/// <remarks>
/// Its start is inclusive, while its end is exclusive.
/// </remarks>
[DebuggerDisplay("{StartDateTime} - {EndDateTime}")]
public struct DateTimeRange
{
    public DateTime StartDateTime { get; }
    public DateTime EndDateTime { get; }

    public DateTimeRange(DateTime startDateTime, DateTime endDateTime)
    {
        if (endDateTime < startDateTime) throw new ArgumentException($"{nameof(EndDateTime)} should be strictly greater than {nameof(StartDateTime)}.");
        // Equal bounds would give an empty range, since no instant t satisfies start <= t < end.
        if (endDateTime == startDateTime) throw new ArgumentException($"{nameof(EndDateTime)} should be strictly greater than {nameof(StartDateTime)}, because {nameof(StartDateTime)} is inclusive whereas {nameof(EndDateTime)} is exclusive.");

        StartDateTime = startDateTime;
        EndDateTime = endDateTime;
    }

    public bool Contains(DateTime dateTime)
    {
        // For example, a 10:00 to 11:00 range contains 10:00 and 10:59 but not 11:00.
        return StartDateTime <= dateTime && EndDateTime > dateTime;
    }
}
