/*
 * Turns a WebNavigatingEventArgs into its Url, so the event can be passed on as a plain URL value.
 * Any other input, including null, throws ArgumentException, and ConvertBack is unsupported.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

public class WebNavigatingEventArgsConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo? culture)
    {
        if (value is not WebNavigatingEventArgs webNavigatingEventArgs)
            throw new ArgumentException("Expected WebNavigatingEventArgs as value", nameof(value));
        return webNavigatingEventArgs.Url;
    }
    
    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo? culture)
    {
        throw new NotImplementedException();
    }
}
