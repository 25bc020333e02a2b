using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the value is null.
/// </summary>
public class NullToBoolConverter : ConverterBase
{
    /// <summary>
    /// Only a null reference counts. Empty text and false give false.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null;
    }
}
