/*
 * Decides whether the dashboard map card has anything to show by checking whether any active,
 * non-deleted client has an address. On command it opens the map page for the stored organisation.
 * InitializeAsync must run first, because the command reads the organisation id it stores.
 */
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Dashboard.ClientsMap;
using Lanrobex.Domain.Filters.Client;

namespace Lanrobex.App.ViewModels.Dashboard.ClientsMap;

/// <summary>
/// Dashboard card that opens the map of the clients when some clients have an address.
/// </summary>
public class ClientsMapSnapshotViewModel : ViewModelBase
{
    private Guid organisationId;
    private bool hasData;

    public bool HasData
    {
        get => hasData;
        set => SetProperty(ref hasData, value);
    }

    public async Task InitializeAsync(Guid organisationId)
    {
        this.organisationId = organisationId;

        IsBusy = true;
        try
        {
            var clients = await ClientService.GetAllAsync(new ClientFilter { IncludeDeleted = false, IncludeDisabled = false });
            // Reuses ClientsMapViewModel's address rule, so the card and the map agree on which
            // clients count. No geocoding is tried here, so a client whose address cannot be
            // located still makes HasData true.
            HasData = clients.Any(ClientsMapViewModel.HasAddress);
        }
        finally
        {
            IsBusy = false;
            // IsBusy and IsInitialized are reset even when the fetch throws. The exception still
            // goes to the caller.
            IsInitialized = true;
        }
    }

    public ICommand ShowMapCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await NavigationService.PushAsync(new ClientsMapPage(organisationId));
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });
}
