/*
 * A read-only bordered field that reacts to taps anywhere on it. The constructor adds a tap
 * gesture whose Command is bound to this control's own FrameClickedCommand. Because it is a
 * binding, setting or replacing FrameClickedCommand later takes effect without rewiring the
 * gesture.
 */
using System.Windows.Input;

namespace Lanrobex.App.Controls;

/// <summary>
/// A bordered read-only field showing Text (or Placeholder when empty); clicking it executes FrameClickedCommand.
/// </summary>
public class BorderedLabel : ContentView
{
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(BorderedLabel));
    public static readonly BindableProperty PlaceholderProperty = BindableProperty.Create(nameof(Placeholder), typeof(string), typeof(BorderedLabel));
    /// <summary>
    /// A double literal, because Create rejects a default value of a different type than double.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(BorderedLabel), 14d);
    public static readonly BindableProperty FrameClickedCommandProperty = BindableProperty.Create(nameof(FrameClickedCommand), typeof(ICommand), typeof(BorderedLabel));

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public string Placeholder
    {
        get => (string)GetValue(PlaceholderProperty);
        set => SetValue(PlaceholderProperty, value);
    }

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
    }

    public ICommand FrameClickedCommand
    {
        get => (ICommand)GetValue(FrameClickedCommandProperty);
        set => SetValue(FrameClickedCommandProperty, value);
    }

    public BorderedLabel()
    {
        var tapGesture = new TapGestureRecognizer();
        // source: this makes the gesture bind to the control's own property rather than to its
        // BindingContext. No CommandParameter is set, so the command receives null.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(FrameClickedCommand), source: this));
        GestureRecognizers.Add(tapGesture);
    }
}
