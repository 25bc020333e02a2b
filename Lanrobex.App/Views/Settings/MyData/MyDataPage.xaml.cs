/*
 * Page code-behind that builds its XAML, then queues view model initialization for first
 * appearance.
 */
using Lanrobex.App.ViewModels.Settings.MyData;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views.Settings.MyData;


public partial class MyDataPage : ContentPage
{
	
	MyDataViewModel ViewModel => BindingContext as MyDataViewModel;

	public MyDataPage()
	{
		InitializeComponent();

		// The lambda reads ViewModel only when invoked, so a BindingContext set after construction
		// is the one used.
		this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
	}
}
