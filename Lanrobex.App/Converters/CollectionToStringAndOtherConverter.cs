/*
 * Turns any enumerable into a comma-separated text of its first MaxDisplayCount items, then adds a
 * localized suffix that counts the hidden items.
 */
using System.Collections;
using System.Globalization;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.Converters;

/// <summary>
/// Joins the first MaxDisplayCount elements and adds "and X other(s)" for the rest.
/// </summary>
public class CollectionToStringAndOtherConverter : BindableConverterBase
{
    /// <summary>
    /// The default, int.MaxValue, shows every item, and otherCount then stays negative, so no
    /// suffix is added.
    /// </summary>
    public static readonly BindableProperty MaxDisplayCountProperty = BindableProperty.Create(nameof(MaxDisplayCount), typeof(int), typeof(CollectionToStringAndOtherConverter), int.MaxValue);

    public int MaxDisplayCount
    {
        get => (int)GetValue(MaxDisplayCountProperty);
        set => SetValue(MaxDisplayCountProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not IEnumerable enumerable)
            return null;

        // Null items become null strings, which string.Join writes as empty text.
        var items = enumerable.Cast<object>().Select(x => x?.ToString()).ToList();
        var text = string.Join(", ", items.Take(MaxDisplayCount));
        // For example, five items with MaxDisplayCount 2 give "a, b" plus the plural format filled
        // with 3. Three items give the singular format filled with 1.
        var otherCount = items.Count - MaxDisplayCount;
        if (otherCount <= 0)
            return text;

        var format = otherCount > 1 ? Resources_Strings.Generic_AndXOthersFormat_Plural : Resources_Strings.Generic_AndXOthersFormat_Singular;
        return text + " " + string.Format(format, otherCount);
    }
}
