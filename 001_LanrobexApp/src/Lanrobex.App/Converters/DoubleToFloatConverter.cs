using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Multiplies the double by the parameter (ratio) and returns a float.
/// </summary>
public class DoubleToFloatConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var number = value == null ? 0 : System.Convert.ToDouble(value);
        var ratio = parameter == null ? 1 : System.Convert.ToDouble(parameter, CultureInfo.InvariantCulture);
        return (float)(number * ratio);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
