/*
 * Formats a count with one of two composite formats set in XAML; Format holds the rule and is
 * shared with IntToStringFormatSingularPluralConverter, which passes in its own Singular and
 * Plural properties.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Formats a count with StringFormatSingular (0 or 1) or StringFormatPlural.
/// </summary>
public class SingularPluralFormatConverter : BindableConverterBase
{
    public static readonly BindableProperty StringFormatSingularProperty = BindableProperty.Create(nameof(StringFormatSingular), typeof(string), typeof(SingularPluralFormatConverter), null);

    public string StringFormatSingular
    {
        get => (string)GetValue(StringFormatSingularProperty);
        set => SetValue(StringFormatSingularProperty, value);
    }

    public static readonly BindableProperty StringFormatPluralProperty = BindableProperty.Create(nameof(StringFormatPlural), typeof(string), typeof(SingularPluralFormatConverter), null);

    public string StringFormatPlural
    {
        get => (string)GetValue(StringFormatPluralProperty);
        set => SetValue(StringFormatPluralProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return Format(value, StringFormatSingular, StringFormatPlural);
    }

    internal static string Format(object value, string singular, string plural)
    {
        // Null counts as 0; a double is rounded, so 2.6 counts as 3.
        var count = value == null ? 0 : System.Convert.ToInt32(value);
        // The counts 0 and 1, and negative counts, take the singular format.
        var format = count > 1 ? plural : singular;
        // With no format the bare number is returned; with the format "{0} dogs", a count of 5
        // gives "5 dogs".
        return format == null ? count.ToString() : string.Format(format, count);
    }
}
