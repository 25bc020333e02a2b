/*
 * Code-behind for the account page: it starts view-model initialization on first appearance, shows
 * the shell navigation bar only while the flyout is in Flyout mode, and passes avatar crops and
 * pull-to-refresh to the view model.
 */
using Lanrobex.App.Extensions;
using CommunityToolkit.Mvvm.Messaging;

namespace Lanrobex.App.Views.Account;

public partial class AccountPage
{
	private const string PageName = nameof(AccountPage);
	protected Lanrobex.App.ViewModels.Account.AccountViewModel ViewModel =>
		BindingContext as Lanrobex.App.ViewModels.Account.AccountViewModel;

	public AccountPage()
		: base()
	{
		InitializeComponent();
		this.ExecuteWithTrackingOnFirstAppearance(async () => await ViewModel.InitializeAsync(), PageName);
	}

	protected override void OnAppearing()
	{
		base.OnAppearing();
		Shell.SetNavBarIsVisible(this, ViewModels.AppShellViewModel.Current.FlyoutBehavior == Microsoft.Maui.FlyoutBehavior.Flyout);

		// Registration on every appearance is paired with Unregister in OnDisappearing, because
		// WeakReferenceMessenger rejects a second registration of the same recipient for the same
		// message type.
		WeakReferenceMessenger.Default.Register<Lanrobex.App.ViewModels.Base.MessageKeys.OnFlyoutBehaviorChanged>(this, (sender, message) =>
		{
			Shell.SetNavBarIsVisible(this, ViewModels.AppShellViewModel.Current.FlyoutBehavior == Microsoft.Maui.FlyoutBehavior.Flyout);
		});
	}

	protected override void OnDisappearing()
	{
		base.OnDisappearing();
		WeakReferenceMessenger.Default.Unregister<Lanrobex.App.ViewModels.Base.MessageKeys.OnFlyoutBehaviorChanged>(this);
	}

	private async void AvatarTapped(object sender, EventArgs e)
	{
		try
		{
			Lanrobex.App.Controls.ImageCropper.Show(1, 1, ViewModels.Account.AccountViewModel.AvatarMaxCropedWidth, ViewModels.Account.AccountViewModel.AvatarMaxCropedHeight, (cropResult) =>
			{
				// Dispatch runs the avatar update on the page's UI thread, whatever thread the
				// crop callback arrives on.
				Dispatcher.Dispatch(() =>
				{ 
					ViewModel.SetNewAvatar(cropResult);
				});
			}, this);
		}
		catch (Exception ex)
		{
			// Because the method is async void, an unhandled exception here would have no caller
			// to catch it, so it goes to the exception service.
			await Lanrobex.App.TinyIoC.IoC.Resolve<Lanrobex.App.Services.Exceptions.IExceptionService>().HandleExceptionAsync(ex);
		}
	}

	private void RefreshView_Refreshing(object sender, EventArgs e)
	{
		(sender as RefreshView).IsRefreshing = false;
		Lanrobex.App.Helpers.CommandHelper.Execute(ViewModel.RefreshCommand);
	}
}
