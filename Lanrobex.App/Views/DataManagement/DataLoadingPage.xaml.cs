/*
 * Wraps the embedded loading view's model in a page view model and starts its initialization
 * through a first-appearance extension.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels;

namespace Lanrobex.App.Views.DataManagement;

public partial class DataLoadingPage : ContentPage
{
	public DataLoadingPage()
	{
		InitializeComponent();
		BindingContext = new DataLoadingViewModel(loadingView.ViewModel);

		Disappearing += (sender, e) => ViewModel.Reset();

		this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
	}

	/// <summary>
	/// Null if BindingContext is replaced by another type.
	/// </summary>
	private DataLoadingViewModel ViewModel => BindingContext as DataLoadingViewModel;
}
