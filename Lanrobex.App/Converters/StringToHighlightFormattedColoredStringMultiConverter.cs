using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a text with highlight delimiters to a FormattedString in the given colour (text, colour).
/// </summary>
public class StringToHighlightFormattedColoredStringMultiConverter : MultiConverterBase
{
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Missing or mistyped entries fall back to null. A null colour sets no text colour on the
        // spans, but a null text returns null.
        var text = values?.Length > 0 ? values[0] as string : null;
        var color = values?.Length > 1 ? values[1] as Color : null;
        return text == null ? null : StringToHighlightFormattedStringConverter.ConvertFrom(text, color);
    }
}
