/*
 * Startup page that builds its own StartupLoadingViewModel as binding context and exposes it
 * through a typed property.
 */
using Lanrobex.App.ViewModels;
using Lanrobex.App.Views.Shared;
namespace Lanrobex.App.Views;

public partial class StartupLoadingPage : ContentPage
{
	public StartupLoadingViewModel ViewModel
    {
        // Yields null if BindingContext is later replaced by another type.
        get { return BindingContext as StartupLoadingViewModel; }
    }
    
	public StartupLoadingPage()
	{
		InitializeComponent();
		BindingContext = new StartupLoadingViewModel();
	}
}
