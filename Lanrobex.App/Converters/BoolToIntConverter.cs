/*
 * Maps a boolean binding value to one of two bindable integers. Without settings, true gives 1 and
 * false gives 0.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to TrueValue or FalseValue.
/// </summary>
public class BoolToIntConverter : BindableConverterBase
{
    public static readonly BindableProperty TrueValueProperty = BindableProperty.Create(nameof(TrueValue), typeof(int), typeof(BoolToIntConverter), 1);

    public int TrueValue
    {
        get => (int)GetValue(TrueValueProperty);
        set => SetValue(TrueValueProperty, value);
    }

    public static readonly BindableProperty FalseValueProperty = BindableProperty.Create(nameof(FalseValue), typeof(int), typeof(BoolToIntConverter), 0);

    public int FalseValue
    {
        get => (int)GetValue(FalseValueProperty);
        set => SetValue(FalseValueProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null or non-bool input counts as false and returns FalseValue; for example, with the
        // defaults, null gives 0 and true gives 1.
        return value is bool b && b ? TrueValue : FalseValue;
    }
}
