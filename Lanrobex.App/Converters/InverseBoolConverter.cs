/*
 * Negates a bool in both directions; any value other than the bool true, null included, gives
 * true.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Inverts a bool.
/// </summary>
public class InverseBoolConverter : IValueConverter
{
    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(value is bool b && b);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return !(value is bool b && b);
    }
}
