/*
 * Turns a WebNavigatedEventArgs into its Url, so the event can be passed on as a plain URL value.
 * Any other input, including null, throws ArgumentException, and ConvertBack is unsupported.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

public class WebNavigatedEventArgsConverter : IValueConverter
{
    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo? culture)
    {
        if (value is not WebNavigatedEventArgs webNavigatedEventArgs)
            throw new ArgumentException("Expected WebNavigatedEventArgs as value", nameof(value));
        return webNavigatedEventArgs.Url;
    }
    
    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo? culture)
    {
        throw new NotImplementedException();
    }
}
