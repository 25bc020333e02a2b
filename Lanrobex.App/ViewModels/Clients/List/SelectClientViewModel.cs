/*
 * Lets the user pick one client from a list and refuses locked clients with a premium dialog. Each
 * real change of SelectedClient is broadcast as a SelectedClientChanged message on this view
 * model's MessageToken. ValidateClientSelected reports whether a client has been picked.
 */
using Lanrobex.Application.Resources;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Clients.List;

public class SelectClientViewModel : ViewModelBase
{
    #region Binding

    #region Selected Client

    public ClientItemViewModel? selectedClient;

    public Guid? SelectedClientId => SelectedClient?.Id;
    public ClientItemViewModel? SelectedClient
    {
        get => selectedClient;
        set
        {
            // SetProperty returns false when the value is unchanged, so clicking the client that
            // is already selected sends no message.
            if (SetProperty(ref selectedClient, value))
                WeakReferenceMessenger.Default.Send(new SelectedClientChanged(selectedClient), MessageToken);
        }
    }

    #endregion

    #region Child ViewModel

    private ClientsViewModel clientsViewModel = null!;
    public ClientsViewModel ClientsViewModel
    {
        get => clientsViewModel;
        set => SetProperty(ref clientsViewModel, value);
    }

    #endregion
    #region Commands

    public ICommand ClientClickedCommand
    {
        get => new AsyncRelayCommand<ClientItemViewModel>(async clientItem =>
        {
            // A locked client shows the premium dialog and leaves the selection as it was. A null
            // item passes this check and clears the selection.
            if (clientItem != null && clientItem.IsLocked)
            {
                await PremiumService.ShowDialogLockedClientFeature();
                return;
            }

            SelectedClient = clientItem;
        });
    }

    #endregion

    #endregion

    #region Methods

    public SelectClientViewModel()
    {
        ClientsViewModel = new();
    }

    public async Task InitializeAsync()
    {
        try
        {
            await ClientsViewModel.InitializeAsync();
        }
        finally
        {
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Fails with a localized message when no client is selected, and succeeds otherwise.
    /// </summary>
    public ResultDto ValidateClientSelected()
    {
        if (SelectedClient == null)
            return ResultDto.Fail(Resources_Strings.SelectClient_Error_PleaseSelectAClient);

        return ResultDto.Success();
    }

    #endregion
}
