/*
 * A reusable view that exposes a badge size, defaulting to 22, and an image source as bindable
 * properties that callers can set or bind.
 */
using System.Diagnostics.CodeAnalysis;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Views.Dogs.Badge;

public partial class LevelBadge : ContentView
{
    /// <summary>
    /// The default is written as 22.0 so that its type matches the declared double type.
    /// </summary>
    public static readonly BindableProperty BadgeSizeProperty = BindableProperty.Create(
        nameof(BadgeSize),
        typeof(double),
        typeof(LevelBadge),
        22.0);

    /// <summary>
    /// No default is given, so ImageSource stays null until it is set.
    /// </summary>
    public static readonly BindableProperty ImageSourceProperty = BindableProperty.Create(
        nameof(ImageSource),
        typeof(ImageSource),
        typeof(LevelBadge));

    public double BadgeSize
    {
        get => (double)GetValue(BadgeSizeProperty);
        set => SetValue(BadgeSizeProperty, value);
    }

    public ImageSource ImageSource
    {
        get => (ImageSource)GetValue(ImageSourceProperty);
        set => SetValue(ImageSourceProperty, value);
    }

    public LevelBadge()
    {
        InitializeComponent();
    }
    
}
