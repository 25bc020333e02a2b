/*
 * Turns null or empty text into null and otherwise parses it invariantly, so "-42" gives -42 and "
 * " throws.
 */
using System.Globalization;

namespace Lanrobex.Application.Extensions;

public static class IntExtensions
{
    public static int? ParseInvariant(this string value)
    {
        return string.IsNullOrEmpty(value)
            ? null
            : int.Parse(value, CultureInfo.InvariantCulture);
    }
}
