/*
 * Multi-binding converter that yields true when at least one bound value is a bool false. Non-bool
 * entries are ignored, so a null array, or one containing no false, gives false.
 */
using System.Globalization;

namespace Lanrobex.App.Converters
{
    public class AnyFalseMultiConverter : IMultiValueConverter
    {
        public object Convert(object?[]? values, Type targetType, object? parameter, CultureInfo culture)
        {            
            if (values == null) return false;

            return values.Any(item => item is bool b && !b);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
