/*
 * Picks between two bindable colours based on a boolean binding value, so each colour can itself
 * be bound.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to TrueColor or FalseColor.
/// </summary>
public class BoolToColorConverter : BindableConverterBase
{
    /// <summary>
    /// The default is null, so if TrueColor is not set, a true value yields null and no fallback
    /// colour.
    /// </summary>
    public static readonly BindableProperty TrueColorProperty = BindableProperty.Create(nameof(TrueColor), typeof(Color), typeof(BoolToColorConverter), null);

    public Color TrueColor
    {
        get => (Color)GetValue(TrueColorProperty);
        set => SetValue(TrueColorProperty, value);
    }

    public static readonly BindableProperty FalseColorProperty = BindableProperty.Create(nameof(FalseColor), typeof(Color), typeof(BoolToColorConverter), null);

    public Color FalseColor
    {
        get => (Color)GetValue(FalseColorProperty);
        set => SetValue(FalseColorProperty, value);
    }

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Only a boxed true selects TrueColor; false, null or any non-bool value, such as the
        // string "true", selects FalseColor.
        return value is bool b && b ? TrueColor : FalseColor;
    }
}
