/*
 * Registration page whose view model comes from its binding context; an appearance callback
 * reattaches the content and initializes the view model, and the back button goes to login instead
 * of the default back navigation.
 */
using Lanrobex.App.ViewModels.Authentication;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.TinyIoC;

namespace Lanrobex.App.Views.Authentication;

public partial class RegisterPage : ContentPage
{
    public RegisterViewModel? ViewModel => BindingContext as RegisterViewModel;

    public RegisterPage()
    {
        InitializeComponent();
        this.ExecuteWithTrackingOnEachAppearance(() =>
        {
            var content = Content;
            Content = null;
            Content = content;
            // ViewModel is null when the binding context is not a RegisterViewModel.
            return ViewModel.InitializeAsync();
        });
    }

    protected override bool OnBackButtonPressed()
    {
        IoC.Resolve<INavigationService>().GoToLoginWithoutFingerprintAsync();
        // True marks the press handled; the login navigation is started without being awaited.
        return true;
    }
}
