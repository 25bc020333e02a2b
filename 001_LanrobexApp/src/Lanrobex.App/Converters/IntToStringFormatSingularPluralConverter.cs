using System.Collections;
using System.Globalization;
using Lanrobex.App.Helpers;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Converters;

/// <summary>
/// Formats a count with the Singular format (0 or 1) or the Plural format.
/// </summary>
public class IntToStringFormatSingularPluralConverter : BindableObject, IMarkupExtension<IValueConverter>, IValueConverter
{
    public static readonly BindableProperty SingularProperty = BindableProperty.Create(nameof(Singular), typeof(string), typeof(IntToStringFormatSingularPluralConverter), null);

    public string Singular
    {
        get => (string)GetValue(SingularProperty);
        set => SetValue(SingularProperty, value);
    }

    public static readonly BindableProperty PluralProperty = BindableProperty.Create(nameof(Plural), typeof(string), typeof(IntToStringFormatSingularPluralConverter), null);

    public string Plural
    {
        get => (string)GetValue(PluralProperty);
        set => SetValue(PluralProperty, value);
    }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        var count = value == null ? 0 : System.Convert.ToInt32(value);
        var format = count > 1 ? Plural : Singular;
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
