/*
 * A radio button with two extra bindable properties, Text and TextColor, that only store their
 * values. Neither property has a default, so both start as null.
 */
namespace Lanrobex.App.Controls;

/// <summary>
/// A radio button with its text.
/// </summary>
public class RadioButtonText : RadioButton
{
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(RadioButtonText));
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(RadioButtonText));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }
}
