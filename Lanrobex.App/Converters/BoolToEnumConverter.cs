using System.Globalization;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to a BooleanEnum (radio button group value), and back.
/// </summary>
public class BoolToEnumConverter : IValueConverter
{
    /// <summary>
    /// False and any value that is not a bool give BooleanEnum.False. Going back, only
    /// BooleanEnum.True gives true.
    /// </summary>
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b && b ? BooleanEnum.True : BooleanEnum.False;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is BooleanEnum booleanEnum && booleanEnum == BooleanEnum.True;
    }
}
