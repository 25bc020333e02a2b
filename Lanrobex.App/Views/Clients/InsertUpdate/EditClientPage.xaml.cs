/*
 * Shows a page for editing the client with the given Guid, which callers can await for an OK or
 * Cancel result read from its view model; the client is loaded through the view model's
 * InitializeAsync.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Views.Clients.InsertUpdate;

public partial class EditClientPage : ContentPage
    , IAwaitablePage<OKCancelEnum>
{
    EditClientPageViewModel? ViewModel { get => BindingContext as EditClientPageViewModel; }

    public Guid ClientId { get; }

    public OKCancelEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    public EditClientPage(Guid clientId)
    {
        InitializeComponent();

        ClientId = clientId;

        this.ExecuteWithTrackingOnEachAppearance(
           () => ViewModel.InitializeAsync(ClientId)
            );
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel.CancelCommand.Execute(null);

        // Returning true marks the back press as handled, so the page is not popped by default and
        // closing is left to the cancel command.
        return true;
    }

}
