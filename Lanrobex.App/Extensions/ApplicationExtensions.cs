// General-purpose extension methods the app's callers import from Lanrobex.Application.Extensions.
// They live in the app (next to the converter and the helpers they use) and keep names distinct from
// the library's own StringExtensions/DateTimeExtensions classes of that namespace.
using System.Globalization;
using System.Text;
using Lanrobex.App.Converters;
using Lanrobex.App.Helpers;

namespace Lanrobex.Application.Extensions;

public static class AppStringExtensions
{
    // Lower case without diacritics, same length as the original text (used to compare and highlight)
    public static string ToLowerNoAccent(this string value)
    {
        if (string.IsNullOrEmpty(value)) { return value; }

        var builder = new StringBuilder(value.Length);
        foreach (char c in value)
        {
            // Each character is decomposed on its own and its first part that is not a combining
            // mark is kept, so "é" becomes "e".
            string decomposed = c.ToString().Normalize(NormalizationForm.FormD);
            char baseChar = decomposed.FirstOrDefault(d => CharUnicodeInfo.GetUnicodeCategory(d) != UnicodeCategory.NonSpacingMark);
            // A character with no base part stays as it is; lowering uses the invariant culture,
            // not the current one.
            builder.Append(char.ToLowerInvariant(baseChar == default ? c : baseChar));
        }
        return builder.ToString();
    }

    public static int IndexOfCaseAccentInsensitive(this string value, string searched)
    {
        if (value is null || searched is null) { return -1; }
        // Ignores case and accents, so "Ecole" is found in "L'école" at index 2; a null on either
        // side gives -1.
        return CultureInfo.InvariantCulture.CompareInfo.IndexOf(value, searched, CompareOptions.IgnoreCase | CompareOptions.IgnoreNonSpace);
    }

    public static string ReplaceFirst(this string value, string oldValue, string newValue)
    {
        // The search is ordinal and only the first match changes: "a-b-c" with "-" replaced by "+"
        // gives "a+b-c".
        int index = value.IndexOf(oldValue, StringComparison.Ordinal);
        return index < 0 ? value : value.Substring(0, index) + newValue + value.Substring(index + oldValue.Length);
    }

    public static string GetAvatarAcronym(this string value)
    {
        return TextHelper.GetAvatarAcronym(value);
    }

    public static string ReplaceHighlight(this string value, string searchText, out bool containsHighlight)
    {
        return StringToHighlightFormattedStringConverter.ReplaceHighlight(value, searchText, out containsHighlight);
    }

    // The text as a regular expression matching it literally
    public static string EscapeForRegexReplace(this string value)
    {
        // Null escapes as an empty string instead of throwing.
        return System.Text.RegularExpressions.Regex.Escape(value ?? string.Empty);
    }

    public static T ConvertFromDbCode<T>(this string code) where T : struct
    {
        return Lanrobex.Domain.Enum.EnumExtensions.ConvertFromDbCode<T>(code);
    }

    public static T? ConvertFromDbCodeSafe<T>(this string code) where T : struct
    {
        return Lanrobex.Domain.Enum.EnumExtensions.ConvertFromDbCodeSafe<T>(code);
    }
}

public static class AppDateTimeExtensions
{
    public static string ToDateLongString(this DateTime date)
    {
        return date.ToString("D", CultureInfo.CurrentCulture);
    }

    public static string ToDateFullString(this DateTime date)
    {
        // Day and month names follow the current culture, but the order of the parts is fixed
        // whatever the culture's usual order.
        return date.ToString("dddd d MMMM yyyy", CultureInfo.CurrentCulture);
    }

    public static string ToDateTimeString(this DateTime date)
    {
        return date.ToString("g", CultureInfo.CurrentCulture);
    }

    public static string ToDateTimeHourMinuteString(this DateTime date)
    {
        return $"{date.ToString("D", CultureInfo.CurrentCulture)} {date.ToString("t", CultureInfo.CurrentCulture)}";
    }
}

public static class AppNumberExtensions
{
    // Price in the currency of the organisation (ISO 4217 code, e.g. EUR), formatted with the current culture
    public static string ToPriceWithCurrencyString(this decimal price, string isoCurrencySymbol)
    {
        // The format is cloned because the current culture's format may be read-only; grouping,
        // decimals and symbol placement stay the culture's own.
        var numberFormat = (NumberFormatInfo)CultureInfo.CurrentCulture.NumberFormat.Clone();
        numberFormat.CurrencySymbol = GetCurrencySymbol(isoCurrencySymbol);
        return price.ToString("C", numberFormat);
    }

    public static string ToPriceWithCurrencyString(this decimal? price, string isoCurrencySymbol)
    {
        // A null price gives null rather than text.
        return price?.ToPriceWithCurrencyString(isoCurrencySymbol);
    }

    private static string GetCurrencySymbol(string isoCurrencySymbol)
    {
        if (string.IsNullOrEmpty(isoCurrencySymbol)) { return string.Empty; }

        // Takes the local symbol of the first specific culture whose region uses this ISO code, so
        // "EUR" gives "€"; an unknown code is shown as the code itself. The scan runs on every
        // call.
        return CultureInfo.GetCultures(CultureTypes.SpecificCultures)
            .Select(culture => new RegionInfo(culture.Name))
            .FirstOrDefault(region => region.ISOCurrencySymbol == isoCurrencySymbol)?.CurrencySymbol
            ?? isoCurrencySymbol;
    }
}

public static class AppCollectionExtensions
{
    public static void AddIfNotNull<T>(this List<T> list, T item)
    {
        // Only null references and empty nullables are skipped.
        if (item is not null) { list.Add(item); }
    }

    public static void AddRangeIfNotNull<T>(this List<T> list, IEnumerable<T> items)
    {
        // A null sequence adds nothing; null items inside it are skipped one by one.
        if (items is null) { return; }

        foreach (T item in items)
        {
            list.AddIfNotNull(item);
        }
    }

    public static void AddIfNotExists<T>(this List<T> list, T item)
    {
        // Contains uses T's default equality and scans the whole list on each call.
        if (!list.Contains(item)) { list.Add(item); }
    }

    // Inserts the item before the first element that sorts after it
    public static void InsertSorted<T>(this IList<T> list, T item, Comparison<T> comparison)
    {
        int index = 0;
        // Steps past the items that compare less or equal, so equal items keep their arrival
        // order: inserting 2 into [1,2,3] puts it at index 2.
        while (index < list.Count && comparison(list[index], item) <= 0)
        {
            index++;
        }
        // An empty list, or an item greater than all others, gives index Count, which appends it.
        list.Insert(index, item);
    }



    public static Dictionary<TKey, List<T>> ToGroupDictionary<T, TKey>(this IEnumerable<T> items, Func<T, TKey> keySelector)
    {
        // Each list keeps the source order; a null key throws, since dictionary keys cannot be
        // null.
        return items.GroupBy(keySelector).ToDictionary(group => group.Key, group => group.ToList());
    }
}
