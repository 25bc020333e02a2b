/*
 * A reusable header view whose title, back-button visibility and back command are stored as MAUI
 * bindable properties, so a hosting page can set or data-bind them, while the back-arrow image is
 * resolved through a helper.
 */
using System.Windows.Input;
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _PageHeader : ContentView
{
    #region Fields

    /// <summary>
    /// The default binding mode is TwoWay, so a binding that does not set its own mode also pushes
    /// changes back to its source.
    /// </summary>
    public static readonly BindableProperty TitleProperty = BindableProperty.Create(
        nameof(Title),
        typeof(string),
        typeof(_PageHeader),
        string.Empty,
        BindingMode.TwoWay);

    public static readonly BindableProperty IsGoBackVisibleProperty = BindableProperty.Create(
        nameof(IsGoBackVisible),
        typeof(bool),
        typeof(_PageHeader),
        false,
        BindingMode.TwoWay);

    /// <summary>
    /// Defaults to null until a page supplies a command.
    /// </summary>
    public static readonly BindableProperty GoBackCommandProperty = BindableProperty.Create(
        nameof(GoBackCommand),
        typeof(ICommand),
        typeof(_PageHeader),
        default(ICommand),
        BindingMode.TwoWay);
    #endregion

    #region Constructors

    public _PageHeader()
    {
        // Loads the compiled XAML for this view.
        InitializeComponent();
    }

    #endregion

    #region Properties
    
    public string Title
    {
        get => (string)GetValue(TitleProperty);
        set => SetValue(TitleProperty, value);
    }

    public bool IsGoBackVisible
    {
        get => (bool)GetValue(IsGoBackVisibleProperty);
        set => SetValue(IsGoBackVisibleProperty, value);
    }

    public ICommand GoBackCommand
    {
        get => (ICommand)GetValue(GoBackCommandProperty);
        set => SetValue(GoBackCommandProperty, value);
    }

    /// <summary>
    /// Expression-bodied, so each read calls the helper again; it is not bindable and raises no
    /// change notification.
    /// </summary>
    public ImageSource BackButtonImageSource => Helpers.ResourceHelper.GetImageSource("icon_arrow_back.png");

    #endregion

}
