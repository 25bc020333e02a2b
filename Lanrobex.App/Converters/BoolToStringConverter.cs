/*
 * Maps a boolean binding value to one of two bindable texts; both texts are null until set.
 */
using System.Globalization;

namespace Lanrobex.App.Converters;

/// <summary>
/// Converts a bool to TrueText or FalseText.
/// </summary>
public class BoolToStringConverter : BindableConverterBase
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

    public override object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Anything other than a boxed true, including null, returns FalseText, so leaving
        // FalseText unset produces null text.
        return value is bool b && b ? TrueText : FalseText;
    }
}
