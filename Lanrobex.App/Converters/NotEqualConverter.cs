using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the value does not equal the parameter.
/// </summary>
public class NotEqualConverter : ConverterBase
{
    /// <summary>
    /// The negation of AreEqual, so the same text fallback applies.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !EqualConverter.AreEqual(value, parameter);
    }
}
