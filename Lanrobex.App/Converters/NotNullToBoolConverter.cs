using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// True when the value is not null.
/// </summary>
public class NotNullToBoolConverter : ConverterBase
{
    /// <summary>
    /// Any non-null value counts, including empty text and false.
    /// </summary>
    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value != null;
    }
}
