/*
 * An image that acts as a button. A tap on the image goes through OnClicked, which raises Clicked
 * and then runs ClickedCommand with ClickedCommandParameter when the command allows it.
 */
using System.Windows.Input;

namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A floating action button: an image that executes ClickedCommand when clicked.
/// </summary>
public class _FloatingActionButton : ContentView
{
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(_FloatingActionButton));
    public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(_FloatingActionButton));
    public static readonly BindableProperty ClickedCommandParameterProperty = BindableProperty.Create(nameof(ClickedCommandParameter), typeof(object), typeof(_FloatingActionButton));

    public ImageSource ImageSource
    {
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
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

    public event EventHandler Clicked;

    public _FloatingActionButton()
    {
        var image = new Image();
        // The source is this control, so the image follows the ImageSource property rather than
        // the inherited BindingContext.
        image.SetBinding(Image.SourceProperty, new Binding(nameof(ImageSource), source: this));

        var tapGesture = new TapGestureRecognizer();
        tapGesture.Tapped += (sender, e) => OnClicked();
        image.GestureRecognizers.Add(tapGesture);

        Content = image;
    }

    public void OnClicked()
    {
        Clicked?.Invoke(this, EventArgs.Empty);

        // Clicked fires even when the command is null or CanExecute returns false, and the command
        // runs only when CanExecute returns true. OnClicked is public, so code can trigger the
        // same path without a tap.
        if (ClickedCommand?.CanExecute(ClickedCommandParameter) == true)
            ClickedCommand.Execute(ClickedCommandParameter);
    }
}
