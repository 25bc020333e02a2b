using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a GenderEnum to its icon (male or female sign); with "EmptyWhenNull" as parameter, empty when no gender.
/// </summary>
public class GenderEnumToFontIconConverter : ConverterBase
{
    /// <summary>
    /// Unknown or null gives null. With the "EmptyWhenNull" parameter it gives empty text instead.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value switch
        {
            GenderEnum.Male => "\u2642",
            GenderEnum.Female => "\u2640",
            _ => parameter as string == "EmptyWhenNull" ? string.Empty : null,
        };
    }
}
