/*
 * Maps a boolean binding value to one of two bindable objects of any type; both objects are null
 * until set.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to TrueValue or FalseValue.
/// </summary>
public class BoolToObjectConverter : BindableConverterBase
{
    public static readonly BindableProperty TrueValueProperty = BindableProperty.Create(nameof(TrueValue), typeof(object), typeof(BoolToObjectConverter), null);

    public object TrueValue
    {
        get => GetValue(TrueValueProperty);
        set => SetValue(TrueValueProperty, value);
    }

    public static readonly BindableProperty FalseValueProperty = BindableProperty.Create(nameof(FalseValue), typeof(object), typeof(BoolToObjectConverter), null);

    public object FalseValue
    {
        get => GetValue(FalseValueProperty);
        set => SetValue(FalseValueProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // The chosen object is returned as stored, with no conversion to targetType. A null or
        // non-bool value selects FalseValue.
        return value is bool b && b ? TrueValue : FalseValue;
    }
}
