/*
 * Prepends Prefix to a value's text; null or empty text returns as is, so no lone prefix appears,
 * and a null Prefix adds nothing.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Prefixes the string with Prefix when it is not null or empty.
/// </summary>
public class PrefixStringIfNotNullOrEmptyConverter : BindableConverterBase
{
    /// <summary>
    /// A single space, ready to use as Prefix to separate the text from what precedes it.
    /// </summary>
    public const string Space = " ";

    public static readonly BindableProperty PrefixProperty = BindableProperty.Create(nameof(Prefix), typeof(string), typeof(PrefixStringIfNotNullOrEmptyConverter), null);

    public string Prefix
    {
        get => (string)GetValue(PrefixProperty);
        set => SetValue(PrefixProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var text = value?.ToString();
        return string.IsNullOrEmpty(text) ? text : Prefix + text;
    }
}
