using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to TrueValue or FalseValue (usable as a markup extension).
/// </summary>
public class BoolToDoubleConverter : IValueConverter, IMarkupExtension
{
    public double TrueValue { get; set; } = 1;

    public double FalseValue { get; set; } = 0;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b && b ? TrueValue : FalseValue;
    }

    public object ProvideValue(IServiceProvider serviceProvider) => this;

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
