/*
 * Page that passes an organisation id to its view model's async initialization.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dashboard.ClientsMap;

namespace Lanrobex.App.Views.Dashboard.ClientsMap;

public partial class ClientsMapPage : ContentPage
{
	/// <summary>
	/// Yields null if BindingContext is not a ClientsMapViewModel; the ! only silences the nullable
	/// warning.
	/// </summary>
	public ClientsMapViewModel ViewModel => (BindingContext as ClientsMapViewModel)!;
	
	public ClientsMapPage(Guid organisationId)
	{
		InitializeComponent();
		// The lambda captures organisationId, so InitializeAsync gets it whenever the extension
		// runs the callback.
		this.ExecuteWithTrackingOnFirstAppearance(async () => await ViewModel.InitializeAsync(organisationId));
	}

	protected override bool OnBackButtonPressed()
	{
		return base.OnBackButtonPressed();
	}

}
