/*
 * Bindable settings for a checkbox shown next to its label, which can be plain Text or
 * FormattedText. IsCheckboxLeft and DistanceBetweenCheckboxAndText control where the checkbox sits
 * and how far it is from the text. A tap anywhere on the view flips IsChecked and then raises
 * CheckedChanged with the new state, but only while the view is enabled.
 */
namespace Lanrobex.App.Controls;

/// <summary>
/// A checkbox with its label, on the left or the right of the text.
/// </summary>
public class LabeledCheckbox : ContentView
{
    /// <summary>
    /// Two-way by default, so a tap's change reaches the bound source. It starts unchecked.
    /// </summary>
    public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(LabeledCheckbox), false, BindingMode.TwoWay);
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabeledCheckbox));
    public static readonly BindableProperty FormattedTextProperty = BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(LabeledCheckbox));
    /// <summary>
    /// Off unless set.
    /// </summary>
    public static readonly BindableProperty IsCheckboxLeftProperty = BindableProperty.Create(nameof(IsCheckboxLeft), typeof(bool), typeof(LabeledCheckbox), false);
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LabeledCheckbox), 14d);
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LabeledCheckbox));
    /// <summary>
    /// Defaults to 10. It is written as 10d because Create rejects a default whose type differs
    /// from double.
    /// </summary>
    public static readonly BindableProperty DistanceBetweenCheckboxAndTextProperty = BindableProperty.Create(nameof(DistanceBetweenCheckboxAndText), typeof(double), typeof(LabeledCheckbox), 10d);

    public bool IsChecked
    {
        get => (bool)GetValue(IsCheckedProperty);
        set => SetValue(IsCheckedProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public FormattedString FormattedText
    {
        get => (FormattedString)GetValue(FormattedTextProperty);
        set => SetValue(FormattedTextProperty, value);
    }

    public bool IsCheckboxLeft
    {
        get => (bool)GetValue(IsCheckboxLeftProperty);
        set => SetValue(IsCheckboxLeftProperty, value);
    }

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public Color TextColor
    {
        get => (Color)GetValue(TextColorProperty);
        set => SetValue(TextColorProperty, value);
    }

    public double DistanceBetweenCheckboxAndText
    {
        get => (double)GetValue(DistanceBetweenCheckboxAndTextProperty);
        set => SetValue(DistanceBetweenCheckboxAndTextProperty, value);
    }

    /// <summary>
    /// Raised only from the tap handler below. Setting IsChecked from code or from a binding does
    /// not raise it.
    /// </summary>
    public event EventHandler<CheckedChangedEventArgs> CheckedChanged;

    public LabeledCheckbox()
    {
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += (sender, e) =>
        {
            // While the view is disabled a tap changes nothing: IsChecked keeps its value and no
            // event is raised.
            if (!IsEnabled)
                return;

            IsChecked = !IsChecked;
            // Raised after the flip and carries the new state. Example: an unchecked box is
            // tapped, so IsChecked becomes true and the args' Value is true.
            CheckedChanged?.Invoke(this, new CheckedChangedEventArgs(IsChecked));
        };
        GestureRecognizers.Add(tapGesture);
    }
}
