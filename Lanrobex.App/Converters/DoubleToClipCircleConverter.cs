using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a size to a circle clip of that diameter.
/// </summary>
public class DoubleToClipCircleConverter : ConverterBase
{
    /// <summary>
    /// A size of 40 gives a circle centred at (20,20) with radius 20. Null gives an empty clip.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var size = value == null ? 0 : System.Convert.ToDouble(value);
        return new Microsoft.Maui.Controls.Shapes.EllipseGeometry(new Point(size / 2, size / 2), size / 2, size / 2);
    }
}
