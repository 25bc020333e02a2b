using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Formats a count with StringFormatSingular (0 or 1) or StringFormatPlural.
/// </summary>
public class SingularPluralFormatConverter : BindableObject, IMarkupExtension<IValueConverter>, IValueConverter
{
    public static readonly BindableProperty StringFormatSingularProperty = BindableProperty.Create(nameof(StringFormatSingular), typeof(string), typeof(SingularPluralFormatConverter), null);

    public string StringFormatSingular
    {
        get => (string)GetValue(StringFormatSingularProperty);
        set => SetValue(StringFormatSingularProperty, value);
    }

    public static readonly BindableProperty StringFormatPluralProperty = BindableProperty.Create(nameof(StringFormatPlural), typeof(string), typeof(SingularPluralFormatConverter), null);

    public string StringFormatPlural
    {
        get => (string)GetValue(StringFormatPluralProperty);
        set => SetValue(StringFormatPluralProperty, value);
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var count = value == null ? 0 : System.Convert.ToInt32(value);
        var format = count > 1 ? StringFormatPlural : StringFormatSingular;
        return format == null ? count.ToString() : string.Format(format, count);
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
