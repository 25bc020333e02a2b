namespace Lanrobex.App.Views.Authentication;

using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Authentication;

/// <summary>
/// Represents a UI representation of the interface.
/// </summary>
/// <--- The ForgotPasswordPage class is a page that allows users to enter their email address to reset their password. It contains a ForgotPasswordViewModel object that handles the page's logic. --->
public partial class ForgotPasswordPage : ContentPage
{
    private readonly ForgotPasswordViewModel viewModel;

    /// <summary>
    /// Represents the ForgotPasswordPage.
    /// </summary>
    public ForgotPasswordPage()
    {
        InitializeComponent();

        // The field and the binding context are one instance, so initializing the field refreshes
        // what the page shows.
        BindingContext = this.viewModel = new ForgotPasswordViewModel();

        this.ExecuteWithTrackingOnEachAppearance(async () =>
        {
            var tempContent = Content;
            // Setting Content to null and back detaches and reattaches the same view tree each
            // time the page appears, so it is laid out again instead of keeping its previous
            // state.
            Content = null;
            Content = tempContent;

            await this.viewModel.InitializeAsync();
        });
    }

    /// <summary>
    /// Overrides the behavior of the back button press to navigate to the login page without fingerprint authentication.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        IoC.Resolve<INavigationService>().GoToLoginWithoutFingerprintAsync();

        // Returning true marks the press as handled, so the default back navigation never runs.
        return true;
    }
}
