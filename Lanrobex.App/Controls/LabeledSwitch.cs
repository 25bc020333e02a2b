/*
 * A content view that reacts to taps on itself: the constructor attaches a tap gesture recognizer
 * that calls OnTapped. OnTapped does nothing while the view is disabled. When TappedCommand is
 * set, OnTapped hands the tap to that command and leaves IsChecked alone. Otherwise, if
 * IsSwitchEnabled is true, OnTapped flips IsChecked and raises Toggled with the new value.
 */
using System.Windows.Input;

namespace Lanrobex.App.Controls;

/// <summary>
/// A switch with its label; tapping the control toggles it and executes TappedCommand.
/// </summary>
public class LabeledSwitch : ContentView
{
    /// <summary>
    /// The default binding mode is two-way, so a flip made by OnTapped is written back to the bound
    /// source property.
    /// </summary>
    public static readonly BindableProperty IsCheckedProperty = BindableProperty.Create(nameof(IsChecked), typeof(bool), typeof(LabeledSwitch), false, BindingMode.TwoWay);
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabeledSwitch));
    public static readonly BindableProperty FormattedTextProperty = BindableProperty.Create(nameof(FormattedText), typeof(FormattedString), typeof(LabeledSwitch));
    public static readonly BindableProperty ShowClickAnimationProperty = BindableProperty.Create(nameof(ShowClickAnimation), typeof(bool), typeof(LabeledSwitch), true);
    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(LabeledSwitch));
    public static readonly BindableProperty IsSwitchEnabledProperty = BindableProperty.Create(nameof(IsSwitchEnabled), typeof(bool), typeof(LabeledSwitch), true);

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

    public bool ShowClickAnimation
    {
        get => (bool)GetValue(ShowClickAnimationProperty);
        set => SetValue(ShowClickAnimationProperty, value);
    }

    public ICommand TappedCommand
    {
        get => (ICommand)GetValue(TappedCommandProperty);
        set => SetValue(TappedCommandProperty, value);
    }

    public bool IsSwitchEnabled
    {
        get => (bool)GetValue(IsSwitchEnabledProperty);
        set => SetValue(IsSwitchEnabledProperty, value);
    }

    public event EventHandler<ToggledEventArgs> Toggled;

    public LabeledSwitch()
    {
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += (sender, e) => OnTapped();
        GestureRecognizers.Add(tapGesture);
    }

    /// <summary>
    /// OnTapped is public, so code can call it directly and get the same behaviour as a tap on the
    /// gesture.
    /// </summary>
    public void OnTapped()
    {
        // This checks the view's own IsEnabled state, which blocks both the command and the
        // toggle; IsSwitchEnabled, checked further down, blocks only the toggle.
        if (!IsEnabled)
            return;

        // When a command is set it takes over the tap completely: the return skips the toggle and
        // Toggled, even when CanExecute is false.
        if (TappedCommand != null)
        {
            if (TappedCommand.CanExecute(null))
                TappedCommand.Execute(null);
            return;
        }

        if (IsSwitchEnabled)
        {
            IsChecked = !IsChecked;
            // Toggled is raised after IsChecked is assigned, so handlers read the same value the
            // event args carry; for example, false becomes true and the args carry true.
            Toggled?.Invoke(this, new ToggledEventArgs(IsChecked));
        }
    }
}
