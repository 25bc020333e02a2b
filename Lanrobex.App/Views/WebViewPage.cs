/*
 * A Shell page whose content kind arrives as an integer query parameter. Setting
 * WebViewContentEnumId stores the enum and starts loading. Loading shows the validate button only
 * for terms validation. It points the web view at the legal notice URL for LegalNotice, or at the
 * terms URL for any other kind, both read from the saved server configuration. Clicking validate
 * broadcasts a WebViewValidated message with the current kind through the weak messenger.
 */
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views;

/// <summary>
/// Shows a web content of the server (terms, legal notice), reached by the route
/// "//WebViewPage?WebViewContentEnumId=N". For the terms validation, the validate button sends <see cref="WebViewValidated"/>.
/// </summary>
[QueryProperty(nameof(WebViewContentEnumId), nameof(WebViewContentEnumId))]
public class WebViewPage : ContentPage
{
    private readonly WebView webView = new WebView();
    private readonly Button validateButton = new Button();

    public WebViewContentEnum WebViewContent { get; private set; }

    public int WebViewContentEnumId
    {
        get => (int)WebViewContent;
        set
        {
            WebViewContent = (WebViewContentEnum)value;
            // A setter cannot await, so loading starts here and the returned task is discarded
            // without being awaited.
            _ = LoadContentAsync();
        }
    }

    public WebViewPage()
    {
        Shell.SetNavBarIsVisible(this, false);

        validateButton.Text = Lanrobex.Application.Resources.Resources_Strings.Generic_Validate;
        validateButton.Clicked += (sender, e) => WeakReferenceMessenger.Default.Send(new WebViewValidated(WebViewContent));

        var grid = new Grid
        {
            RowDefinitions = { new RowDefinition(GridLength.Star), new RowDefinition(GridLength.Auto) }
        };
        grid.Add(webView, 0, 0);
        grid.Add(validateButton, 0, 1);
        Content = grid;
    }

    private async Task LoadContentAsync()
    {
        validateButton.IsVisible = WebViewContent == WebViewContentEnum.TermsValidation;

        var serverApp = await IoC.Resolve<IConfigurationService>().GetSavedServerAppConfigurationAsync();
        var url = WebViewContent == WebViewContentEnum.LegalNotice ? serverApp?.UrlLegalNotice : serverApp?.UrlTerms;
        // A missing configuration or an empty URL leaves the web view's previous source in place.
        if (!string.IsNullOrEmpty(url))
            webView.Source = new UrlWebViewSource { Url = url };
    }
}
