/*
 * Tells whether a date range is past, current or future relative to a reference date, treating the
 * range as half-open: at StartDateTime it is Current, at EndDateTime already Past.
 */
using Lanrobex.Domain.Models;
using System;

namespace Lanrobex.Domain.Enum;

public enum PastCurrentFutureEnum
{
    Past = 1,

    Current,

    Future,
}

public static class PastCurrentFutureHelper
{
    public static PastCurrentFutureEnum Calculate(DateTime dateReference, DateTimeRange dateTimeRange)
    {
        if (dateReference < dateTimeRange.StartDateTime)
        {
            return PastCurrentFutureEnum.Future;
        }

        if (dateReference >= dateTimeRange.EndDateTime)
        {
            return PastCurrentFutureEnum.Past;
        }

        return PastCurrentFutureEnum.Current;
    }
}
