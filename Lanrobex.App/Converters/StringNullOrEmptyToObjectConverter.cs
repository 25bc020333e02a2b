/*
 * Maps a value to TrueValue when its text is null or empty and to FalseValue otherwise, so a
 * whitespace string or 0 takes FalseValue; both default to null.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a null or empty string to TrueValue, any other to FalseValue.
/// </summary>
public class StringNullOrEmptyToObjectConverter : BindableConverterBase
{
    public static readonly BindableProperty TrueValueProperty = BindableProperty.Create(nameof(TrueValue), typeof(object), typeof(StringNullOrEmptyToObjectConverter), null);

    public object TrueValue
    {
        get => GetValue(TrueValueProperty);
        set => SetValue(TrueValueProperty, value);
    }

    public static readonly BindableProperty FalseValueProperty = BindableProperty.Create(nameof(FalseValue), typeof(object), typeof(StringNullOrEmptyToObjectConverter), null);

    public object FalseValue
    {
        get => GetValue(FalseValueProperty);
        set => SetValue(FalseValueProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Non-string values are tested through ToString, so a value whose ToString is empty also
        // counts as empty.
        return string.IsNullOrEmpty(value?.ToString()) ? TrueValue : FalseValue;
    }
}
