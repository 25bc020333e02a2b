/*
 * A ContentView that exposes Message, TappedCommand and FrameBackgroundColor as bindable
 * properties. Its own tap gesture executes TappedCommand.
 */
using System.Windows.Input;

namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A banner telling why a feature is disabled; tapping it executes TappedCommand.
/// </summary>
public class _DisabledBanner : ContentView
{
    public static readonly BindableProperty MessageProperty = BindableProperty.Create(nameof(Message), typeof(string), typeof(_DisabledBanner));
    public static readonly BindableProperty TappedCommandProperty = BindableProperty.Create(nameof(TappedCommand), typeof(ICommand), typeof(_DisabledBanner));
    public static readonly BindableProperty FrameBackgroundColorProperty = BindableProperty.Create(nameof(FrameBackgroundColor), typeof(Color), typeof(_DisabledBanner));

    public string Message
    {
        get => (string)GetValue(MessageProperty);
        set => SetValue(MessageProperty, value);
    }

    public ICommand TappedCommand
    {
        get => (ICommand)GetValue(TappedCommandProperty);
        set => SetValue(TappedCommandProperty, value);
    }

    public Color FrameBackgroundColor
    {
        get => (Color)GetValue(FrameBackgroundColorProperty);
        set => SetValue(FrameBackgroundColorProperty, value);
    }

    public _DisabledBanner()
    {
        var tapGesture = new TapGestureRecognizer();
        // The binding's source is the banner itself, not its BindingContext, so a command bound to
        // TappedCommand from outside reaches the gesture. While that command is null, taps do
        // nothing.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(TappedCommand), source: this));
        GestureRecognizers.Add(tapGesture);
    }
}
