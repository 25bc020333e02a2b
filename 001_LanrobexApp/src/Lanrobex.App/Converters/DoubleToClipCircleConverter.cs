using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a size to a circle clip of that diameter.
/// </summary>
public class DoubleToClipCircleConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var size = value == null ? 0 : System.Convert.ToDouble(value);
        return new Microsoft.Maui.Controls.Shapes.EllipseGeometry(new Point(size / 2, size / 2), size / 2, size / 2);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
