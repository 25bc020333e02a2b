/*
 * Edit page whose awaited OK/Cancel result comes from its view model; the shell back button and
 * the system back button both run the view model's go-to-previous command.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Closures.InsertUpdate;

public partial class EditClosurePage : ContentPage, IAwaitablePage<OKCancelEnum>
{
    public EditClosurePageViewModel ViewModel => BindingContext as EditClosurePageViewModel;
    public OKCancelEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    public EditClosurePage(Guid? closureId)
    {
        // Runs first because the following lines read ViewModel from BindingContext.
        InitializeComponent();
        Shell.SetBackButtonBehavior(this, ViewModel.CreateBackButtonBehavior(ViewModel.GoToPreviousCommand));
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(closureId));
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.GoToPreviousCommand.Execute(null);
        // Returning true marks the press as handled, so MAUI skips its default back navigation.
        return true;
    }
}
