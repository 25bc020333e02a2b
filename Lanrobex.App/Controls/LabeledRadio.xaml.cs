/*
 * Wraps a radio button in a reusable view whose text, value, group, side, font size, color and
 * click animation are exposed as bindable properties, so pages can set them from bindings. A
 * touch-up handler turns any tap on the view into checking the inner radio button, keeping the
 * usual radio behavior where a tap selects but never deselects.
 */
namespace Lanrobex.App.Controls;

public partial class LabeledRadio : ContentView
{
    public static readonly BindableProperty FormattedTextProperty = BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(LabeledRadio));
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabeledRadio));
    public static readonly BindableProperty TextCheckedProperty = BindableProperty.Create(nameof(TextChecked), typeof(string), typeof(LabeledRadio));
    public static readonly BindableProperty TextUncheckedProperty = BindableProperty.Create(nameof(TextUnchecked), typeof(string), typeof(LabeledRadio));
    public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(object), typeof(LabeledRadio));
    public static readonly BindableProperty GroupNameProperty = BindableProperty.Create(nameof(GroupName), typeof(string), typeof(LabeledRadio));
    public static readonly BindableProperty IsRadioLeftProperty = BindableProperty.Create(nameof(IsRadioLeft), typeof(bool), typeof(LabeledRadio), false);
    /// <summary>
    /// These defaults come from App.CurrentApp resources and are read once, when the static fields
    /// are first initialized on first use of LabeledRadio, so App.CurrentApp must exist by then and
    /// later resource changes do not alter the default.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(LabeledRadio), App.CurrentApp.GetFontSizeFromRessource("MediumSize"));
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(LabeledRadio), App.CurrentApp.GetColorFromRessource("TextColor"));
    /// <summary>
    /// Defaults to true and binds two-way unless a binding says otherwise, so a change made on this
    /// view flows back to the bound source.
    /// </summary>
    public static readonly BindableProperty ShowClickAnimationProperty = BindableProperty.Create(nameof(ShowClickAnimation), typeof(bool), typeof(LabeledRadio), true, BindingMode.TwoWay);

    public FormattedString FormattedText
    {
        get => (FormattedString)GetValue(FormattedTextProperty);
        set => SetValue(FormattedTextProperty, value);
    }

    public string? Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string? TextChecked
    {
        get => (string)GetValue(TextCheckedProperty);
        set => SetValue(TextCheckedProperty, value);
    }

    public string? TextUnchecked
    {
        get => (string)GetValue(TextUncheckedProperty);
        set => SetValue(TextUncheckedProperty, value);
    }

    public object Value
    {
        get => GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public string GroupName
    {
        get => (string)GetValue(GroupNameProperty);
        set => SetValue(GroupNameProperty, value);
    }

    public bool IsRadioLeft
    {
        get => (bool)GetValue(IsRadioLeftProperty);
        set => SetValue(IsRadioLeftProperty, value);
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

    public bool ShowClickAnimation
    {
        get => (bool)GetValue(ShowClickAnimationProperty);
        set => SetValue(ShowClickAnimationProperty, value);
    }

    public LabeledRadio()
    {
        // Builds the view from its markup and assigns radioButton, which OnTouchUp depends on, so
        // it must run before any touch can be handled.
        InitializeComponent();
    }

    private void OnTouchUp(object? sender, EventArgs e)
    {
        // A disabled view ignores taps, leaving the radio state unchanged.
        if (!IsEnabled)
            return;

        // Only unchecked to checked: tapping an already checked option keeps it checked rather
        // than toggling it off, so a group never loses its selection through a tap.
        if (!radioButton.IsChecked)
            radioButton.IsChecked = true;
    }
}
