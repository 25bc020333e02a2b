using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts null to NullValue, anything else to NotNullValue.
/// </summary>
public class NullToObjectConverter : BindableObject, IMarkupExtension<IValueConverter>, IValueConverter
{
    public static readonly BindableProperty NullValueProperty = BindableProperty.Create(nameof(NullValue), typeof(object), typeof(NullToObjectConverter), null);

    public object NullValue
    {
        get => (object)GetValue(NullValueProperty);
        set => SetValue(NullValueProperty, value);
    }

    public static readonly BindableProperty NotNullValueProperty = BindableProperty.Create(nameof(NotNullValue), typeof(object), typeof(NullToObjectConverter), null);

    public object NotNullValue
    {
        get => (object)GetValue(NotNullValueProperty);
        set => SetValue(NotNullValueProperty, value);
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null ? NullValue : NotNullValue;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotImplementedException();
    }

    public IValueConverter ProvideValue(IServiceProvider serviceProvider)
    {
        return this;
    }

    object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
    {
        return ((IMarkupExtension<IValueConverter>)this).ProvideValue(serviceProvider);
    }
}
