/*
 * Binds a LoginViewModel to the page and, on first appearance or reload, reattaches the page
 * content before initializing the view model.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Authentication;

namespace Lanrobex.App.Views.Authentication;

public partial class LoginPage
{
    private const string PageName = "Login";
	private readonly LoginViewModel viewModel;

    public LoginPage()
    {
        InitializeComponent();

        BindingContext = viewModel = new LoginViewModel();
        
        this.ExecuteWithTrackingOnFirstAppearance( async () =>
        {
            var content = Content;
            // Clearing and restoring Content removes and re-adds the view tree before
            // initialization runs.
            Content = null;
            Content = content;
            await viewModel.InitializeAsync();
        });
    }

    /// <summary>
    /// Returning true cancels back navigation, keeping the user on this page.
    /// </summary>
    protected override bool OnBackButtonPressed() => true;

    private async Task OnReloadClicked()
    {
        var content = Content;
        Content = null;
        Content = content;
        await viewModel.InitializeAsync();
    }
}
