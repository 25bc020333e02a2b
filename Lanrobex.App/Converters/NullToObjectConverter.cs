/*
 * Maps a binding value to one of two objects set in XAML: NullValue for null, NotNullValue for
 * anything else, including an empty string or 0.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts null to NullValue, anything else to NotNullValue.
/// </summary>
public class NullToObjectConverter : BindableConverterBase
{
    /// <summary>
    /// Bindable, so each choice can itself be bound or taken from a resource; a side left unset is
    /// null, so Convert returns null for that case.
    /// </summary>
    public static readonly BindableProperty NullValueProperty = BindableProperty.Create(nameof(NullValue), typeof(object), typeof(NullToObjectConverter), null);

    public object NullValue
    {
        get => GetValue(NullValueProperty);
        set => SetValue(NullValueProperty, value);
    }

    public static readonly BindableProperty NotNullValueProperty = BindableProperty.Create(nameof(NotNullValue), typeof(object), typeof(NullToObjectConverter), null);

    public object NotNullValue
    {
        get => GetValue(NotNullValueProperty);
        set => SetValue(NotNullValueProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return value == null ? NullValue : NotNullValue;
    }
}
