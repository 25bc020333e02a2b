// Stand-in for CommunityToolkit.Maui.Converters (not served here): the converters the app creates in C#.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Globalization;

namespace CommunityToolkit.Maui.Converters
{
    /// <summary>True when the value is a string that is neither null nor empty.</summary>
    public class IsStringNotNullOrEmptyConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            => value is string text && !string.IsNullOrEmpty(text);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotSupportedException();
    }
}
