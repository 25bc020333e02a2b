using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Applies the opacity given as parameter to the colour.
/// </summary>
public class ColorOpacityConverter : ConverterBase
{
    /// <summary>
    /// A value that is not a Color is passed through unchanged.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is not Color color)
            return value;

        // Parsed with the invariant culture so "0.5" works in any UI culture. No parameter means
        // full opacity.
        var opacity = parameter == null ? 1 : System.Convert.ToSingle(parameter, CultureInfo.InvariantCulture);
        return color.WithAlpha(opacity);
    }
}
