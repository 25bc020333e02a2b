/*
 * Builds the list of locations that can be chosen for an appointment and picks the one shown
 * first. InitializeAsync loads active, non-deleted locations, including client-address ones only
 * when asked. Each is wrapped as a LocationTextViewModel, and for client-address locations the
 * given client's address is filled in, with a warning flag when that address is missing.
 * HasWarning then reports whether the selected location carries that flag.
 */
using Lanrobex.Application.Helpers;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using System.Collections.ObjectModel;
using Lanrobex.Domain.Filters.OrganisationData;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;
public class EditAppointmentLocationViewModel : ViewModelBase
{
    #region Properties
    private bool isVisibleWarningLocationVisibleByClients;
    public bool IsVisibleWarningLocationVisibleByClients { get => isVisibleWarningLocationVisibleByClients; set => SetProperty(ref isVisibleWarningLocationVisibleByClients, value); }

    private LocationTextViewModel? location;
    public LocationTextViewModel? Location { get => location; set => SetProperty(ref location, value); }

    private ObservableCollection<LocationTextViewModel> locations = new();
    public ObservableCollection<LocationTextViewModel> Locations { get => locations; set => SetProperty(ref locations, value); }

    #endregion
    public EditAppointmentLocationViewModel()
    {
    }
    public async Task InitializeAsync(bool showLocationClient, Guid? clientId, Guid? selectedLocationId, bool isVisibleWarningLocationVisibleByClients)
    {
        var locations = await GetLocationsAsync(showLocationClient, clientId);
        Locations = new(locations);
        // Locations must be assigned first because GetLocationToSelect searches that collection.
        Location = GetLocationToSelect(selectedLocationId);

        IsVisibleWarningLocationVisibleByClients = isVisibleWarningLocationVisibleByClients;
    }
    private LocationTextViewModel? GetLocationToSelect(Guid? locationId)
    {
        // With no id, a location is preselected only when exactly one exists; an id that matches
        // none also yields null.
        if (locationId is null)
        {
            if (Locations.Count != 1)
                return null;
            return Locations.First();
        }
        return Locations.FirstOrDefault(o => o.Value.Id == locationId.Value);
    }
    private async Task<IEnumerable<LocationTextViewModel>> GetLocationsAsync(bool showLocationClient, Guid? clientId)
    {
        // IsClientAddress null applies no filter on that flag, while false leaves out client
        // addresses.
        var locationEntities = await OrganisationDataService.GetAllLocationsAsync(new LocationFilter { IncludeDeleted = false, IncludeDisabled = false, IsClientAddress = showLocationClient ? null : false });

        var locations = new List<LocationTextViewModel>();
        // Sorting the flag in descending order puts client-address locations before the others.
        foreach (LocationEntity locationEntity in locationEntities.OrderByDescending(location => location.IsClientAddress))
        {
            string? address = null;
            bool hasWarning = false;
            // The client is fetched again for each client-address location; with no clientId the
            // address stays null and no warning is set.
            if (locationEntity.IsClientAddress && clientId != null)
            {
                var client = await ClientService.FindAsync(clientId.Value);
                string? clientAddress = DisplayHelper.GetAddress(" ", client.Address1, client.Address2, client.Address3, client.ZipCode, client.City);
                // When no address can be built, placeholder text is shown and the item is flagged
                // so HasWarning can report it.
                if (clientAddress == null)
                {
                    clientAddress = Resources_Strings.Error_UnknownClientAddress;
                    hasWarning = true;
                }
                address = clientAddress;
            }
            var item = new LocationTextViewModel(locationEntity, locationEntity.Name, address, hasWarning);
            locations.Add(item);
        }
        return locations;
    }

    public bool HasWarning(out string warningDescription)
    {
        // A fixed resource text is returned, and the out value is null when the selection has no
        // warning or nothing is selected.
        if (Location?.HasWarning == true)
        {
            warningDescription = Resources_Strings.EditAppointment_Error_LocationClientIsUnknown;
            return true;
        }
        warningDescription = null;
        return false;
    }
}
