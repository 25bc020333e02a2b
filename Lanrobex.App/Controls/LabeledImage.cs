/*
 * An image with a caption whose whole area reacts to taps. Each tap calls OnClicked, which
 * executes ClickedCommand with ClickedCommandParameter only when the view is enabled, the command
 * is set, and CanExecute returns true. The image defaults to 24 by 24.
 */
using System.Windows.Input;

namespace Lanrobex.App.Controls;

/// <summary>
/// An image with its label, executing ClickedCommand when clicked.
/// </summary>
public class LabeledImage : ContentView
{
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(LabeledImage));
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(LabeledImage));
    /// <summary>
    /// Written as 24d, as is ImageWidth, because Create requires a default that matches the double
    /// type.
    /// </summary>
    public static readonly BindableProperty ImageHeightProperty = BindableProperty.Create(nameof(ImageHeight), typeof(double), typeof(LabeledImage), 24d);
    public static readonly BindableProperty ImageWidthProperty = BindableProperty.Create(nameof(ImageWidth), typeof(double), typeof(LabeledImage), 24d);
    public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(LabeledImage));
    public static readonly BindableProperty ClickedCommandParameterProperty = BindableProperty.Create(nameof(ClickedCommandParameter), typeof(object), typeof(LabeledImage));

    public ImageSource ImageSource
    {
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    public string Text
    {
        get => (string)GetValue(TextProperty);
        set => SetValue(TextProperty, value);
    }

    public double ImageHeight
    {
        get => (double)GetValue(ImageHeightProperty);
        set => SetValue(ImageHeightProperty, value);
    }

    public double ImageWidth
    {
        get => (double)GetValue(ImageWidthProperty);
        set => SetValue(ImageWidthProperty, value);
    }

    public ICommand ClickedCommand
    {
        get => (ICommand)GetValue(ClickedCommandProperty);
        set => SetValue(ClickedCommandProperty, value);
    }

    public object ClickedCommandParameter
    {
        get => GetValue(ClickedCommandParameterProperty);
        set => SetValue(ClickedCommandParameterProperty, value);
    }

    public LabeledImage()
    {
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += (sender, e) => OnClicked();
        GestureRecognizers.Add(tapGesture);
    }

    /// <summary>
    /// Public, so code can trigger the same path as a tap, with the same enabled and CanExecute
    /// checks.
    /// </summary>
    public void OnClicked()
    {
        // Both checks must pass. For example, a disabled view does nothing even when CanExecute
        // would return true, and a null command does nothing at all.
        if (IsEnabled && ClickedCommand?.CanExecute(ClickedCommandParameter) == true)
            ClickedCommand.Execute(ClickedCommandParameter);
    }
}
