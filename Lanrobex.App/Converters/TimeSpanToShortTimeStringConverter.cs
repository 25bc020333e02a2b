using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a TimeSpan to a short time (HH:mm).
/// </summary>
public class TimeSpanToShortTimeStringConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Going through a DateTime lets the culture's short-time pattern apply. A span of a day or
        // more wraps round, so 26 hours shows as 02:00.
        return value is TimeSpan time ? DateTime.Today.Add(time).ToString("t", culture) : null;
    }
}
