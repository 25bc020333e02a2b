/*
 * String helpers for invariant-culture date parsing, case- and accent-insensitive searching, and a
 * substring that clips its length instead of throwing.
 */
using System.Globalization;

namespace Lanrobex.Application.Extensions;

public static class StringExtensions
{
    public static DateTime? ParseDateTimeInvariant(this string value)
    {
        return string.IsNullOrEmpty(value)
            ? null
            : DateTime.Parse(value, CultureInfo.InvariantCulture);
    }

    public static bool ContainsCaseAccentInsensitive(this string value, string searched)
    {
        return CultureInfo.InvariantCulture.CompareInfo.IndexOf(value, searched, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace) >= 0;
    }

    public static string SubstringSafe(this string value, int startIndex, int length)
    {
        // Example: "abc".SubstringSafe(1, 10) clips the length to 2 and returns "bc". A start at
        // or past the end returns an empty string.
        if (value == null || startIndex >= value.Length)
            return string.Empty;

        return value.Substring(startIndex, Math.Min(length, value.Length - startIndex));
    }
}
