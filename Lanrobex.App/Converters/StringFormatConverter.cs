/*
 * Formats the bound value with the StringFormat composite format; with no format set it falls back
 * to the value's ToString, so a null value then yields null.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Formats the value with StringFormat.
/// </summary>
public class StringFormatConverter : BindableConverterBase
{
    public static readonly BindableProperty StringFormatProperty = BindableProperty.Create(nameof(StringFormat), typeof(string), typeof(StringFormatConverter), null);

    public string StringFormat
    {
        get => (string)GetValue(StringFormatProperty);
        set => SetValue(StringFormatProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (string.IsNullOrEmpty(StringFormat))
            return value?.ToString();

        // The value fills {0}, so "{0:N2}" turns 3.5 into "3.50" or "3,50", depending on the
        // current culture.
        return string.Format(StringFormat, value);
    }
}
