using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// A value converter that converts one way only: ConvertBack is not supported.
/// </summary>
public abstract class ConverterBase : IValueConverter
{
    /// <summary>
    /// Use derived converters only in one-way bindings.
    /// </summary>
    public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

    /// <summary>
    /// Throws if a two-way binding writes back, unless a subclass overrides it.
    /// </summary>
    public virtual object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }
}
