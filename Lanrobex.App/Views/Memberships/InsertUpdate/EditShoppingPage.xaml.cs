/*
 * Page bound to its view model, which supplies the OK/Cancel result that awaiting callers read.
 * The constructor registers view-model initialization, skipped if already initialized, and the
 * back button runs the cancel command.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Memberships.InsertUpdate;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Memberships.InsertUpdate;

public partial class EditShoppingPage : IAwaitablePage<OKCancelEnum>
{
    private EditShoppingPageViewModel ViewModel => BindingContext as EditShoppingPageViewModel;

    public OKCancelEnum Result => ViewModel.Result;

    public Page AwaitablePage => this;

    public EditShoppingPage(EditShoppingPageViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;

        this.ExecuteWithTrackingOnFirstAppearance(async () =>
        {
            if (!viewModel.IsInitialized)
            {
                await ViewModel.InitializeAsync();
            }
        }, null);
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);
        // Returning true consumes the back press, so leaving the page is left to the cancel
        // command.
        return true;
    }
}
