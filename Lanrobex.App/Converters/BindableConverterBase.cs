/*
 * Base for one-way converters that are bindable objects, so their settings can be bound.
 * ProvideValue returns the instance itself, which lets XAML use a converter inline as a markup
 * extension.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// A one-way value converter with bindable properties, usable as a markup extension.
/// </summary>
public abstract class BindableConverterBase : BindableObject, IMarkupExtension<IValueConverter>, IValueConverter
{
    public abstract object Convert(object value, Type targetType, object parameter, CultureInfo culture);

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Converting back is not supported, so a two-way binding through any subclass throws here.
        throw new NotImplementedException();
    }

    public IValueConverter ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }

    /// <summary>
    /// The non-generic interface forwards to the generic ProvideValue, so both return the same
    /// instance.
    /// </summary>
    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
    {
        return ProvideValue(serviceProvider);
    }
}
