using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the two values are equal.
/// </summary>
public class EqualsToBoolMultiConverter : MultiConverterBase
{
    /// <summary>
    /// Fewer than two values gives false. Values after the second are ignored.
    /// </summary>
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        if (values == null || values.Length < 2)
            return false;

        return EqualConverter.AreEqual(values[0], values[1]);
    }
}
