/*
 * Page that passes its view model's asynchronous initialization to a first-appearance extension,
 * reaching the view model through its binding context.
 */
using Lanrobex.App.Extensions;
using LocalizationResourceManager.Maui;

namespace Lanrobex.App.Views.Settings.ReservationConfiguration;

public partial class MyReservationPage : ContentPage
{
	public MyReservationPage()
	{
		InitializeComponent();

		this
			.ExecuteWithTrackingOnFirstAppearance(
				() => this.ViewModel.InitializeAsync()
				);
	}

	/// <summary>
	/// Cast from BindingContext on every read, so the lambda sees whatever context is set when it
	/// runs, not at construction.
	/// </summary>
	private ViewModels.Settings.ReservationConfiguration.MyReservationPageViewModel? ViewModel => this.BindingContext as ViewModels.Settings.ReservationConfiguration.MyReservationPageViewModel;
}
