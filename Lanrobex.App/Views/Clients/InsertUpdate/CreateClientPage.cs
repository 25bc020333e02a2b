using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Clients.InsertUpdate;

/// <summary>
/// The wizard creating a client (CreateClientViewModel, given by CreateClientPage.xaml); its result and the id of the client created.
/// </summary>
public partial class CreateClientPage
{
    public CreateClientViewModel ViewModel => BindingContext as CreateClientViewModel;

    public OKCancelEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public CreateClientPage()
    {
        InitializeComponent();
        // Keeps a view model set by the XAML. A new one is created only when none was set.
        BindingContext ??= new CreateClientViewModel();
        Shell.SetBackButtonBehavior(this, ViewModel.CreateBackButtonBehavior(ViewModel.GoToPreviousCommand));

        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
    }

    /// <summary>
    /// The hardware back button steps back in the wizard, like the Shell back button, instead of
    /// leaving the page.
    /// </summary>
    protected override bool OnBackButtonPressed()
    {
        ViewModel.GoToPreviousCommand.Execute(null);
        return true;
    }
}
