/*
 * Presents the membership edit form as a page that callers can await for an OK/Cancel result,
 * which it reads from its view model. The view model is bound at construction and initialized on
 * first appearance, unless it is already initialized.
 */
using System;
using Lanrobex.Domain.Enum;
using Lanrobex.App.ViewModels.Memberships.InsertUpdate;
using Lanrobex.App.Extensions;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Memberships.InsertUpdate;

[Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class EditMembershipPage : IAwaitablePage<OKCancelEnum>
{
	private EditMembershipPageViewModel? ViewModel => BindingContext as EditMembershipPageViewModel;

	public OKCancelEnum Result => ViewModel!.Result;

	public Microsoft.Maui.Controls.Page AwaitablePage => this;

    public EditMembershipPage(EditMembershipPageViewModel viewModel)
	{
		InitializeComponent();

		BindingContext = viewModel;

		this.ExecuteWithTrackingOnFirstAppearance(async () =>
			{
                if (!viewModel.IsInitialized)
				{
                    await ViewModel!.InitializeAsync();
				}
			}
		);
	}

	protected override bool OnBackButtonPressed()
	{
		ViewModel!.CancelCommand.Execute(null);
		// Returning true stops the default back navigation, so the back button goes through the
		// cancel command instead.
		return true;
	}
}
