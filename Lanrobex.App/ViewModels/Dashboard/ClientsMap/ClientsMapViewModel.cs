/*
 * Builds the client map. It fetches clients through the current filter, geocodes each address,
 * colours each pin by the client's membership status and frames a span around all the pins.
 * InitializeAsync loads once. ShowFilterCommand replaces the filter and reloads only when the user
 * confirms a different one. IsFiltered compares the current filter with the default.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.Controls.Maps;
using Lanrobex.App.Converters;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.Views.Clients.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Application.Helpers;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using Microsoft.Maui.Maps;

namespace Lanrobex.App.ViewModels.Dashboard.ClientsMap;

/// <summary>
/// View model of the ClientsMapPage: a pin per client whose address is found, coloured by membership status.
/// </summary>
public class ClientsMapViewModel : ViewModelBase
{
    private readonly ClientFilter defaultFilter = new() { IncludeDeleted = false, IncludeDisabled = false };
    private ClientFilter filter;
    private ObservableCollection<CustomPinViewModel> pins = [];
    private MapSpan moveToMapSpan;

    public ClientsMapViewModel()
    {
        // Works on a clone, so the current filter and the default that IsFiltered compares against
        // are separate objects.
        filter = defaultFilter.Clone() as ClientFilter;
    }

    public ObservableCollection<CustomPinViewModel> Pins
    {
        get => pins;
        set => SetProperty(ref pins, value);
    }

    public MapSpan MoveToMapSpan
    {
        get => moveToMapSpan;
        set => SetProperty(ref moveToMapSpan, value);
    }

    public bool IsFiltered => !filter.Equals(defaultFilter);

    /// <summary>
    /// A client counts as having an address when DisplayHelper returns non-null for the joined
    /// address parts. ClientsMapSnapshotViewModel uses the same test.
    /// </summary>
    public static bool HasAddress(ClientEntity client) => GetAddress(client) != null;

    private static string GetAddress(ClientEntity client) =>
        DisplayHelper.GetAddress(" ", client.Address1, client.Address2, client.Address3, client.ZipCode, client.City);

    public async Task InitializeAsync(Guid organisationId)
    {
        try
        {
            // Load errors are handed to ExceptionService here rather than thrown to the page.
            await LoadPinsAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    }

    private async Task LoadPinsAsync()
    {
        IsBusy = true;
        try
        {
            var clients = await ClientService.GetAllAsync(filter);
            var colorConverter = new MembershipStatusToBadgeBackgroundColorConverter();

            var newPins = new List<CustomPinViewModel>();
            foreach (var client in clients.Where(HasAddress))
            {
                var address = GetAddress(client);
                // Geocoding is awaited one client at a time, and only the first match is used. A
                // null result or no match skips the client, so there can be fewer pins than
                // clients.
                var location = (await Geocoding.Default.GetLocationsAsync(address))?.FirstOrDefault();
                if (location == null)
                    continue;

                // Membership status is requested once per client, and only after its address has
                // been located.
                var status = await MembershipService.CalculateMembershipStatusEnumByClientAsync(client.Id);
                newPins.Add(new CustomPinViewModel
                {
                    Location = location,
                    Address = address,
                    Label = DisplayHelper.GetFullName(client.FirstName, client.LastName),
                    PinColor = colorConverter.Convert(status, typeof(Color), null, System.Globalization.CultureInfo.CurrentCulture) as Color
                });
            }

            // The collection is replaced once, after the loop, so the map sees one change rather
            // than one per pin.
            Pins = new ObservableCollection<CustomPinViewModel>(newPins);
            // With no pins, MoveToMapSpan keeps its previous value.
            if (newPins.Count > 0)
            {
                var latitudes = newPins.Select(pin => pin.Location.Latitude).ToList();
                var longitudes = newPins.Select(pin => pin.Location.Longitude).ToList();
                // The centre is the middle of the bounding box, and each span is the box size plus
                // 20 percent, with a floor of 0.05 degrees. For example, latitudes 48.0 and 48.4
                // give a centre of 48.2 and a span of 0.48, while a single pin gives spans of
                // 0.05.
                var center = new Location((latitudes.Min() + latitudes.Max()) / 2, (longitudes.Min() + longitudes.Max()) / 2);
                MoveToMapSpan = new MapSpan(center, Math.Max(0.05, (latitudes.Max() - latitudes.Min()) * 1.2), Math.Max(0.05, (longitudes.Max() - longitudes.Min()) * 1.2));
            }
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    public ICommand ShowFilterCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            ClientFilterViewModel filterModel = new();
            // The filter dialog receives both the default and the current filter.
            await filterModel.InitializeAsync(defaultFilter, filter);
            if (await DialogService.ShowModalFilterPageAsync(new _PopupFilterPage(new ClientFilterView(filterModel))) == OKCancelEnum.OK)
            {
                var newFilter = await filterModel.GetFilterAsync();
                // Cancel or an unchanged filter skips the reload, and with it a repeat of every
                // geocoding call.
                if (!newFilter.Equals(filter))
                {
                    filter = newFilter;
                    OnPropertyChanged(nameof(IsFiltered));
                    await LoadPinsAsync();
                }
            }
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });
}
