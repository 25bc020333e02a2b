/*
 * Defines a tappable settings entry whose title, description, image, background color, image
 * rotation and click command are bindable properties. The constructor wires a tap gesture to
 * ClickedCommand, so tapping anywhere on the view runs whatever command is bound.
 */
using System.Windows.Input;

namespace Lanrobex.App.Views.Settings;

/// <summary>
/// An item of the settings: an image, a title and a description; clicking it executes ClickedCommand.
/// </summary>
public class SettingsItem : ContentView
{
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(nameof(Title), typeof(string), typeof(SettingsItem));
    public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(nameof(Description), typeof(string), typeof(SettingsItem));
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(nameof(ImageSource), typeof(ImageSource), typeof(SettingsItem));
    public static readonly BindableProperty ClickedCommandProperty = BindableProperty.Create(nameof(ClickedCommand), typeof(ICommand), typeof(SettingsItem));
    /// <summary>
    /// Color is a reference type here, and no default is given, so FrameBackgroundColor stays null
    /// until set.
    /// </summary>
    public static readonly BindableProperty FrameBackgroundColorProperty = BindableProperty.Create(nameof(FrameBackgroundColor), typeof(Color), typeof(SettingsItem));
    /// <summary>
    /// The default is written 0d so that it matches the double type of the property, because
    /// BindableProperty rejects a default of another type.
    /// </summary>
    public static readonly BindableProperty ImageRotationProperty = BindableProperty.Create(nameof(ImageRotation), typeof(double), typeof(SettingsItem), 0d);

    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public string Description
    {
        get => (string)GetValue(DescriptionProperty);
        set => SetValue(DescriptionProperty, value);
    }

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

    public Color FrameBackgroundColor
    {
        get => (Color)GetValue(FrameBackgroundColorProperty);
        set => SetValue(FrameBackgroundColorProperty, value);
    }

    public double ImageRotation
    {
        get => (double)GetValue(ImageRotationProperty);
        set => SetValue(ImageRotationProperty, value);
    }

    public SettingsItem()
    {
        var tapGesture = new TapGestureRecognizer();
        // The binding's source is the control itself, not its BindingContext, so the gesture
        // follows ClickedCommand whatever context the page gives the item.
        tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(nameof(ClickedCommand), source: this));
        GestureRecognizers.Add(tapGesture);
    }
}
