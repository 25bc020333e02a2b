/*
 * Page that creates one view model, uses it as both binding source and initialization target,
 * passes that model's async initialization to an extension helper, and consumes back-button
 * presses.
 */
#nullable enable
namespace Lanrobex.App.Views.Authentication;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Authentication;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class RegisterCompletedPage : ContentPage
{
    private RegisterCompletedViewModel viewModel;

    public RegisterCompletedPage()
    {
        InitializeComponent();
        BindingContext = viewModel = new RegisterCompletedViewModel();
        this.ExecuteWithTrackingOnEachAppearance(() => viewModel.InitializeAsync(), null);
    }

    /// <summary>
    /// Returning true marks the back press as handled, so the hardware back button does not
    /// navigate away from this page.
    /// </summary>
    protected override bool OnBackButtonPressed() => true;
}
