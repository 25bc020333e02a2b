/*
 * Sets up the login security page: loads its XAML, binds a fresh view model, and registers an
 * appearance callback whose work finishes at once.
 */
using System.Threading.Tasks;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.Views;

namespace Lanrobex.App.Views.Authentication;

using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Authentication;


[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class LoginSecurityPage : ContentPage
{
    const string PageName = nameof(LoginSecurityPage);

    LoginSecurityViewModel viewModel;

    public LoginSecurityPage()
    {
        InitializeComponent();

        // The field and BindingContext hold the same instance, so code-behind and bindings share
        // one state.
        BindingContext = viewModel = new LoginSecurityViewModel();

        this.ExecuteWithTrackingOnEachAppearance(() =>
        {
            // Returns an already-completed task, so the callback does no work of its own.
            return Task.CompletedTask;
        });
    }
}
