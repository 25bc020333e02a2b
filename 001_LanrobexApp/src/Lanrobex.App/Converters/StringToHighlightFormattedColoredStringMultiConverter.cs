using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a text with highlight delimiters to a FormattedString in the given colour (text, colour).
/// </summary>
public class StringToHighlightFormattedColoredStringMultiConverter : IMultiValueConverter
{
    public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        var text = values?.Length > 0 ? values[0] as string : null;
        var color = values?.Length > 1 ? values[1] as Color : null;
        return text == null ? null : StringToHighlightFormattedStringConverter.ConvertFrom(text, color);
    }

    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
