/*
 * Formats a count by passing the bindable Singular and Plural formats to
 * SingularPluralFormatConverter.Format, so both converters share one rule: counts of 1 or less,
 * with null counted as 0, take Singular.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Formats a count with the Singular format (0 or 1) or the Plural format.
/// </summary>
public class IntToStringFormatSingularPluralConverter : BindableConverterBase
{
    /// <summary>
    /// Bindable, so the format can come from a binding or resource in XAML; left null, the count is
    /// printed bare.
    /// </summary>
    public static readonly BindableProperty SingularProperty = BindableProperty.Create(nameof(Singular), typeof(string), typeof(IntToStringFormatSingularPluralConverter), null);

    public string Singular
    {
        get => (string)GetValue(SingularProperty);
        set => SetValue(SingularProperty, value);
    }

    public static readonly BindableProperty PluralProperty = BindableProperty.Create(nameof(Plural), typeof(string), typeof(IntToStringFormatSingularPluralConverter), null);

    public string Plural
    {
        get => (string)GetValue(PluralProperty);
        set => SetValue(PluralProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return SingularPluralFormatConverter.Format(value, Singular, Plural);
    }
}
