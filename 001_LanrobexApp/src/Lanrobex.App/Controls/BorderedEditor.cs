using Lanrobex.App.Services.Validations;

namespace Lanrobex.App.Controls;

/// <summary>
/// A bordered multi-line editor bound to a validatable text (its value and its errors).
/// </summary>
public class BorderedEditor : ContentView
{
    public static readonly BindableProperty ValidatableTextProperty = BindableProperty.Create(nameof(ValidatableText), typeof(ValidatableObject<string>), typeof(BorderedEditor), default(ValidatableObject<string>), BindingMode.TwoWay);
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BorderedEditor));
    public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(BorderedEditor), Keyboard.Default);
    public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(BorderedEditor), false);
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BorderedEditor), 14d);

    public ValidatableObject<string> ValidatableText
    {
        get => (ValidatableObject<string>)GetValue(ValidatableTextProperty);
        set => SetValue(ValidatableTextProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public Keyboard Keyboard
    {
        get => (Keyboard)GetValue(KeyboardProperty);
        set => SetValue(KeyboardProperty, value);
    }

    public bool IsReadOnly
    {
        get => (bool)GetValue(IsReadOnlyProperty);
        set => SetValue(IsReadOnlyProperty, value);
    }

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }
}
