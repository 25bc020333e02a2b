using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// A multi-value converter that converts one way only: ConvertBack is not supported.
/// </summary>
public abstract class MultiConverterBase : IMultiValueConverter
{
    /// <summary>
    /// Use derived converters only in one-way bindings.
    /// </summary>
    public abstract object Convert(object[] values, Type targetType, object parameter, CultureInfo culture);

    /// <summary>
    /// Not virtual, so subclasses cannot add write-back. Two-way bindings throw here.
    /// </summary>
    public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
