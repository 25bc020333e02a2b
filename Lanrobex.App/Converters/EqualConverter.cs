/*
 * Tests a binding value against the converter parameter: two nulls match and one null never does;
 * otherwise it tries Equals, then compares the ordinal ToString text.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the value equals the parameter.
/// </summary>
public class EqualConverter : ConverterBase
{
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return AreEqual(value, parameter);
    }

    internal static bool AreEqual(object value, object parameter)
    {
        if (value == null || parameter == null)
            return value == parameter;

        if (Equals(value, parameter))
            return true;

        // An int 3 fails Equals with the string "3" but matches here.
        return string.Equals(value.ToString(), parameter.ToString(), StringComparison.Ordinal);
    }
}
