/*
 * XAML page code-behind that passes its view model's asynchronous initialization to PageExtension
 * for first appearance.
 */
namespace Lanrobex.App.Views.Settings.ReservationConfiguration;

using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class CustomizeReservationPage : ContentPage
{
	/// <summary>
	/// Yields null when BindingContext is unset or another type.
	/// </summary>
	private CustomizeReservationPageViewModel ViewModel => BindingContext as CustomizeReservationPageViewModel;

    public CustomizeReservationPage()
    {
        InitializeComponent();

        // The lambda reads ViewModel only when invoked, not during construction.
        PageExtension.ExecuteWithTrackingOnFirstAppearance(this, () => ViewModel.InitializeAsync());
    }
}
