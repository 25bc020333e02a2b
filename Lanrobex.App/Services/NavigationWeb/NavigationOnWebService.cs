/*
 * Opens web pages in the browser through IOpenUrlService. URLs are built from the saved server
 * configuration, and the application website is the fallback when no configuration is saved. Each
 * service property resolves from IoC on every access instead of holding an instance. The contact
 * page can first ask for confirmation in a popup whose checkbox turns off future warnings. The
 * pricing and organisation-connection pages request a passwordless login token to put in their
 * URLs.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.Services.Authentification;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.Services.Preference;
using Lanrobex.App.Services.OpenUrl;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.App.Services.Dialog;
using Lanrobex.App.Services.Account;

namespace Lanrobex.App.Services.NavigationWeb;

public class NavigationOnWebService : INavigationOnWebService
{
    public IAnalyticsService AnalyticsService => IoC.Resolve<IAnalyticsService>();
    public IAuthentificationService AuthentificationService => IoC.Resolve<IAuthentificationService>();
    public IConfigurationService ConfigurationService => IoC.Resolve<IConfigurationService>();
	public IOpenUrlService OpenUrlService => IoC.Resolve<IOpenUrlService>();
	public IAccountService AccountService => IoC.Resolve<IAccountService>();
	public IDialogService DialogService => IoC.Resolve<IDialogService>();

	public async Task GoToContactPageAsync()
    {
		// Starts as OK so the page opens straight away when the warning preference is off.
		OKCancelEnum result = OKCancelEnum.OK;

		if (ContactPreferences.ShowWarningGoToWebSite)
		{
			PopupOkCancelWithControlsViewModel popup = PopupOkCancelWithControlsViewModel.BuildWithCheckBox(
				Resources_Strings.PopupGoToWebSite_ContactTitle,
				Resources_Strings.PopupGoToWebSite_ContactMessage,
				ResourceHelper.GetImageSource("internet.png"),
				Resources_Strings.Generic_GoThere,
				ButtonStyleEnum.Outlined,
				false,
				Resources_Strings.Generic_DoNotDisplayAnymore);

			result = await DialogService.ShowModalOkCancelWithControlsAsync(popup);

			// The warning is turned off only when the user confirms and ticks the box. Cancelling
			// keeps the warning even if the box was ticked.
			if (result == OKCancelEnum.OK && popup.IsCheckBoxChecked)
			{
				ContactPreferences.ShowWarningGoToWebSite = false;
			}
		}	

		if (result == OKCancelEnum.OK)
        {
			var account = await AccountService.GetSavedAccountEntityAsync();
			var configServer = await ConfigurationService.GetSavedServerAppConfigurationAsync();

			string urlEncodedMessage = string.Empty;

			// With no saved account, the message stays empty and the contact URL gets no prefilled
			// text.
			if (account is not null)
			{
				String initialMessage = String.Concat(
					String.Format(Resources_Strings.Contact_InitialMessageFormat, account?.UserId.ToString("D")),
					Environment.NewLine,
					Environment.NewLine);

				// Escaped so that spaces and the two newlines survive as URL data.
				urlEncodedMessage = Uri.EscapeDataString(initialMessage);
			}

			// UrlContactFormat is formatted with the escaped message as its single argument.
			var url = configServer is not null ?
				string.Format(configServer.UrlContactFormat, urlEncodedMessage) 
				: Resources_Strings.ApplicationWebSite;

			await OpenUrlService.OpenUrlAsync(url);
        }
    }

    public async Task GoToVideosPageAsync()
    {
        var config = await ConfigurationService.GetSavedServerAppConfigurationAsync();
        // A missing configuration or a null UrlVideos both fall back to the application website.
        var url = config?.UrlVideos is not null
            ? config.UrlVideos
            : Resources_Strings.ApplicationWebSite;

		await OpenUrlService.OpenUrlAsync(url);
	}

    public async Task GoToOrganisationConnectionWithAutoLogin()
    {
        var response = await AuthentificationService.TryPrepareLoginPasswordlessOnlineAsync();
		// The token is passed on as it is, including null when no login could be prepared. Only
		// clientConnectionUrl is taken from the returned tuple.
		var url = (await ConfigurationService.GetUrlsAsync(response?.LoginToken)).clientConnectionUrl;

		await OpenUrlService.OpenUrlAsync(url);
    }

	public async Task GoToPricingWithAutoLoginAsync()
	{
		// The click is tracked before any lookup, so it is recorded even when the fallback site is
		// opened.
		await AnalyticsService.TrackGoToPricingClickedAsync();
		var config = await ConfigurationService.GetSavedServerAppConfigurationAsync();
		var response = await AuthentificationService.TryPrepareLoginPasswordlessOnlineAsync();

		// When there is no response, UrlEncode receives null and returns null, which string.Format
		// inserts as an empty string.
		var url = config is null ? Resources_Strings.ApplicationWebSite : string.Format(
			config.UrlPricingFormat,
			System.Net.WebUtility.UrlEncode(response?.LoginToken));

		await OpenUrlService.OpenUrlAsync(url);
	}
}
