using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to TrueValue or FalseValue (usable as a markup extension).
/// </summary>
public class BoolToDoubleConverter : ConverterBase, IMarkupExtension
{
    /// <summary>
    /// Defaults to 1 for true and 0 for false. ProvideValue returns this same instance.
    /// </summary>
    public double TrueValue { get; set; } = 1;

    public double FalseValue { get; set; } = 0;

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b && b ? TrueValue : FalseValue;
    }

    public object ProvideValue(IServiceProvider serviceProvider) => this;
}
