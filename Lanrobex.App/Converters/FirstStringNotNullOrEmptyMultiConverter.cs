using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Returns the first value that is a string not null or empty.
/// </summary>
public class FirstStringNotNullOrEmptyMultiConverter : MultiConverterBase
{
    public override object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
    {
        // Any value counts through its ToString, and whitespace counts as non-empty. Null when
        // none match.
        return values?.Select(item => item?.ToString()).FirstOrDefault(item => !string.IsNullOrEmpty(item));
    }
}
