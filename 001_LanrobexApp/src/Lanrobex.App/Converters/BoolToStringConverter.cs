using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to TrueText or FalseText.
/// </summary>
public class BoolToStringConverter : BindableObject, IMarkupExtension<IValueConverter>, IValueConverter
{
    public static readonly BindableProperty TrueTextProperty = BindableProperty.Create(nameof(TrueText), typeof(string), typeof(BoolToStringConverter), null);

    public string TrueText
    {
        get => (string)GetValue(TrueTextProperty);
        set => SetValue(TrueTextProperty, value);
    }

    public static readonly BindableProperty FalseTextProperty = BindableProperty.Create(nameof(FalseText), typeof(string), typeof(BoolToStringConverter), null);

    public string FalseText
    {
        get => (string)GetValue(FalseTextProperty);
        set => SetValue(FalseTextProperty, value);
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value is bool b && b ? TrueText : FalseText;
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
