/*
 * Holds the bindable properties shared by the bordered entry and editor: the validatable text they
 * edit, plus placeholder, keyboard, read-only flag and font size. Subclasses add their own options
 * on top of these. Every CLR property here is a plain typed wrapper over GetValue and SetValue.
 */
using Lanrobex.App.Services.Validations;

namespace Lanrobex.App.Controls;

/// <summary>
/// Common part of the bordered text inputs (entry, editor) bound to a validatable text (its value and its errors).
/// </summary>
public abstract class BorderedInputView : ContentView
{
    /// <summary>
    /// The binding is two-way by default. If the control assigns a different ValidatableObject, it
    /// is pushed back to the bound source without setting Mode in XAML. The object carries both the
    /// value and its errors.
    /// </summary>
    public static readonly BindableProperty ValidatableTextProperty = BindableProperty.Create(nameof(ValidatableText), typeof(ValidatableObject<string>), typeof(BorderedInputView), default(ValidatableObject<string>), BindingMode.TwoWay);
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BorderedInputView));
    /// <summary>
    /// Keyboard.Default unless set. A consumer can pick another, for example Keyboard.Email or
    /// Keyboard.Numeric.
    /// </summary>
    public static readonly BindableProperty KeyboardProperty = BindableProperty.Create(nameof(Keyboard), typeof(Keyboard), typeof(BorderedInputView), Keyboard.Default);
    public static readonly BindableProperty IsReadOnlyProperty = BindableProperty.Create(nameof(IsReadOnly), typeof(bool), typeof(BorderedInputView), false);
    /// <summary>
    /// The default is written as 14d because BindableProperty.Create requires the default value to
    /// match the declared type. An int 14 would be rejected for a double property.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BorderedInputView), 14d);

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
