/*
 * Tests whether any range in a list contains a given date; a null list gives false, and
 * containment is decided by DateTimeRange.Contains.
 */
using Lanrobex.Domain.Models;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Lanrobex.Domain.Extensions
{
    public static class EnumerableSpecializedExtensions
    {
        public static bool AnyContains(this IEnumerable<DateTimeRange> list, DateTime dateTime)
        {
            if (list == null)
            {
                return false;
            }
            return list.Any(dateTimeRange => dateTimeRange.Contains(dateTime));
        }
    }
}
