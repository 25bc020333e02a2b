/*
 * Displays the page shown after email validation: it binds to its own view model, hands that
 * model's initialization to an appearance helper, and keeps the hardware back button from leaving
 * the page.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Authentication;

namespace Lanrobex.App.Views.Authentication;

public partial class EmailValidatedPage : ContentPage
{
    private EmailValidatedViewModel viewModel;

    #region Constructeur

    public EmailValidatedPage()
    {
        InitializeComponent();

        BindingContext = viewModel = new EmailValidatedViewModel();

        this.ExecuteWithTrackingOnEachAppearance(() => viewModel.InitializeAsync());
    }

    #endregion Constructeur

    #region Méthodes - Surcharges Propriétés et évênements

    /// <summary>
    /// Returning true tells the platform the back press was handled, so the page stays open instead
    /// of navigating back.
    /// </summary>
    protected override bool OnBackButtonPressed() => true;

    #endregion Méthodes - Surcharges Propriétés et évênements
}
