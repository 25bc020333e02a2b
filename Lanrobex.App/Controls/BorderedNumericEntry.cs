/*
 * Exposes a bordered numeric entry's settings as bindable properties: a nullable value, a display
 * format, placement of the up/down buttons, a range, whether null is allowed, and a placeholder.
 * The defaults leave the range open from double.MinValue to double.MaxValue, hide the up/down
 * buttons and allow null. CustomFormat and Placeholder stay null until set.
 */
using Syncfusion.Maui.Inputs;

namespace Lanrobex.App.Controls;

/// <summary>
/// A bordered numeric entry (Syncfusion numeric entry in a bordered layout).
/// </summary>
public class BorderedNumericEntry : ContentView
{
    /// <summary>
    /// Typed double? so the value can hold null. It is two-way by default, so a value changed in
    /// the control is written back to the bound source without setting Mode.
    /// </summary>
    public static readonly BindableProperty ValueProperty = BindableProperty.Create(nameof(Value), typeof(double?), typeof(BorderedNumericEntry), default(double?), BindingMode.TwoWay);
    public static readonly BindableProperty CustomFormatProperty = BindableProperty.Create(nameof(CustomFormat), typeof(string), typeof(BorderedNumericEntry));
    public static readonly BindableProperty UpDownPlacementModeProperty = BindableProperty.Create(nameof(UpDownPlacementMode), typeof(NumericEntryUpDownPlacementMode), typeof(BorderedNumericEntry), NumericEntryUpDownPlacementMode.Hidden);
    /// <summary>
    /// Minimum and Maximum default to the extremes of double. That way no limit applies unless one
    /// is set.
    /// </summary>
    public static readonly BindableProperty MinimumProperty = BindableProperty.Create(nameof(Minimum), typeof(double), typeof(BorderedNumericEntry), double.MinValue);
    public static readonly BindableProperty MaximumProperty = BindableProperty.Create(nameof(Maximum), typeof(double), typeof(BorderedNumericEntry), double.MaxValue);
    /// <summary>
    /// True unless set, matching the nullable Value above.
    /// </summary>
    public static readonly BindableProperty AllowNullProperty = BindableProperty.Create(nameof(AllowNull), typeof(bool), typeof(BorderedNumericEntry), true);
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BorderedNumericEntry));

    public double? Value
    {
        get => (double?)GetValue(ValueProperty);
        set => SetValue(ValueProperty, value);
    }

    public string CustomFormat
    {
        get => (string)GetValue(CustomFormatProperty);
        set => SetValue(CustomFormatProperty, value);
    }

    public NumericEntryUpDownPlacementMode UpDownPlacementMode
    {
        get => (NumericEntryUpDownPlacementMode)GetValue(UpDownPlacementModeProperty);
        set => SetValue(UpDownPlacementModeProperty, value);
    }

    public double Minimum
    {
        get => (double)GetValue(MinimumProperty);
        set => SetValue(MinimumProperty, value);
    }

    public double Maximum
    {
        get => (double)GetValue(MaximumProperty);
        set => SetValue(MaximumProperty, value);
    }

    public bool AllowNull
    {
        get => (bool)GetValue(AllowNullProperty);
        set => SetValue(AllowNullProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }
}
