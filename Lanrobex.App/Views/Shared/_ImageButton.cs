/*
 * A tappable ContentView that carries bindable properties for an image, its size requests, a text,
 * colours, a font size, an orientation and an animation object. The constructor turns none of
 * these into child views and only wires a tap gesture to OnClicked. OnClicked raises Clicked, then
 * runs ClickedCommand with ClickedCommandParameter when the control is enabled and the command
 * allows it.
 */
using System.Windows.Input;

namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A button made of an image and a text, executing ClickedCommand when clicked.
/// </summary>
public class _ImageButton : ContentView
{
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(_ImageButton));
    /// <summary>
    /// The default of -1 for the height and width requests is the MAUI value for no explicit size
    /// request.
    /// </summary>
    public static readonly BindableProperty ImageHeightRequestProperty = BindableProperty.Create(nameof(ImageHeightRequest), typeof(double), typeof(_ImageButton), -1d);
    public static readonly BindableProperty ImageWidthRequestProperty = BindableProperty.Create(nameof(ImageWidthRequest), typeof(double), typeof(_ImageButton), -1d);
    public static readonly BindableProperty TextProperty = BindableProperty.Create(nameof(Text), typeof(string), typeof(_ImageButton));
    public static readonly BindableProperty TextColorProperty = BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(_ImageButton));
    /// <summary>
    /// FontSize reads 14 until a value is set or bound.
    /// </summary>
    public static readonly BindableProperty FontSizeProperty = BindableProperty.Create(nameof(FontSize), typeof(double), typeof(_ImageButton), 14d);
    public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(_ImageButton));
    public static readonly BindableProperty ClickedCommandParameterProperty = BindableProperty.Create(nameof(ClickedCommandParameter), typeof(object), typeof(_ImageButton));
    public static readonly BindableProperty ButtonBackgroundColorProperty = BindableProperty.Create(nameof(ButtonBackgroundColor), typeof(Color), typeof(_ImageButton));
    public static readonly BindableProperty OrientationProperty = BindableProperty.Create(nameof(Orientation), typeof(StackOrientation), typeof(_ImageButton), StackOrientation.Vertical);
    /// <summary>
    /// Because the property is typed as object, the binding system accepts any value without
    /// converting it.
    /// </summary>
    public static readonly BindableProperty ImageAnimationProperty = BindableProperty.Create(nameof(ImageAnimation), typeof(object), typeof(_ImageButton));

    public ImageSource ImageSource
    {
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    public double ImageHeightRequest
    {
        get => (double)GetValue(ImageHeightRequestProperty);
        set => SetValue(ImageHeightRequestProperty, value);
    }

    public double ImageWidthRequest
    {
        get => (double)GetValue(ImageWidthRequestProperty);
        set => SetValue(ImageWidthRequestProperty, value);
    }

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

    public double FontSize
    {
        get => (double)GetValue(FontSizeProperty);
        set => SetValue(FontSizeProperty, value);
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

    public Color ButtonBackgroundColor
    {
        get => (Color)GetValue(ButtonBackgroundColorProperty);
        set => SetValue(ButtonBackgroundColorProperty, value);
    }

    public StackOrientation Orientation
    {
        get => (StackOrientation)GetValue(OrientationProperty);
        set => SetValue(OrientationProperty, value);
    }

    public object ImageAnimation
    {
        get => GetValue(ImageAnimationProperty);
        set => SetValue(ImageAnimationProperty, value);
    }

    /// <summary>
    /// Raised on every OnClicked call before the command is checked, whether or not the command
    /// then runs.
    /// </summary>
    public event EventHandler Clicked;

    public _ImageButton()
    {
        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += (sender, e) => OnClicked();
        // The gesture sits on the control itself rather than on a child, so a tap anywhere inside
        // its bounds reaches OnClicked.
        GestureRecognizers.Add(tapGesture);
    }

    /// <summary>
    /// Public so that code can simulate a tap. The event is raised first and the command runs
    /// second.
    /// </summary>
    public void OnClicked()
    {
        Clicked?.Invoke(this, EventArgs.Empty);

        // Unlike Clicked, the command also requires IsEnabled, so a disabled button still raises
        // Clicked. Example: with IsEnabled false and a command whose CanExecute returns true, only
        // Clicked happens and Execute is skipped.
        if (IsEnabled && ClickedCommand?.CanExecute(ClickedCommandParameter) == true)
            ClickedCommand.Execute(ClickedCommandParameter);
    }
}
