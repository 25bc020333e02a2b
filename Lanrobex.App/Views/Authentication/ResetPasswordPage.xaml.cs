/*
 * Binds the page to its own view model, re-attaches the content and initializes the view model
 * through an appearance hook, and blocks the back button.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Authentication;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Authentication;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ResetPasswordPage
{
    ResetPasswordViewModel viewModel;

    public ResetPasswordPage()
    {
        InitializeComponent();

        BindingContext = viewModel = new ResetPasswordViewModel();

        this.ExecuteWithTrackingOnEachAppearance(async () =>
        {
            var content = Content;
            // Clearing and restoring Content re-attaches the same view tree before the view model
            // initializes.
            Content = null;
            Content = content;
            await viewModel.InitializeAsync();
        });
    }

    protected override bool OnBackButtonPressed()
    {
        // Returning true marks the back press handled, so the page is not popped.
        return true;
    }
}
