/*
 * Page that creates its selector view model as binding context and passes its async initialization
 * to an extension.
 */
using Lanrobex.App.ViewModels.Authentication;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views.Authentication;

public partial class UserSelectorPage : ContentPage
{

	private UserSelectorViewModel viewModel;
	public UserSelectorPage()
	{
		InitializeComponent();
        
		// The field keeps this same instance so the lambda below initializes the view model the
		// page is bound to.
		BindingContext = viewModel = new UserSelectorViewModel();
		this.ExecuteWithTrackingOnEachAppearance(() => viewModel.InitializeAsync());
    }
}
