/*
 * Loads the organisation's non-deleted, non-client locations, turns each into a
 * LocationItemViewModel and exposes them sorted for display. Selecting a row or running the create
 * command pushes a LocationPage and waits for its result. Any result other than Unchanged marks
 * this list as Changed and reloads it through InitializeAsync.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using Lanrobex.App.Services.Analytics;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.Location;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;


namespace Lanrobex.App.ViewModels.Settings.Location;
public class LocationListViewModel : ViewModelBase
{


    private ObservableCollection<LocationItemViewModel> locations = new();


    public ObservableCollection<LocationItemViewModel> Locations
    {
        get => locations;
        set => SetProperty(ref locations, value);
    }
    /// <summary>
    /// Starts as Unchanged and can only move to Changed, once a pushed location page returns
    /// anything but Unchanged; nothing here sets it back.
    /// </summary>
    public ChangedEnum Result { get; private set; } = ChangedEnum.Unchanged;
    public LocationListViewModel()
    {

    }


    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            // The service call itself filters out client addresses and deleted rows, so they never
            // reach the list.
            var locations = await OrganisationDataService.GetAllLocationsAsync(new LocationFilter()
            {
                IncludeDeleted = false,
                IsClientAddress = false
            });
            var locationsItemsViewModel = new List<LocationItemViewModel>();
            // OrderBy on !IsEnabled puts false first, so enabled locations come before disabled
            // ones, and ties sort by name. E.g. enabled B, disabled A and enabled C come out as B,
            // C, A.
            foreach (var location in locations.OrderBy(location => !location.IsEnabled).ThenBy(location => location.Name))
            {
                locationsItemsViewModel.Add(new LocationItemViewModel()
                {
                    Id = location.Id,
                    Name = location.Name,
                    DefaultStateDescription = GetDefaultStateDescription(location),
                    Address = location.Address,
                    IsEnabled = location.IsEnabled

                });
            }
            // Replaces the whole collection in one assignment, so a reload after a child page
            // swaps the list instead of appending to it.
            Locations = new ObservableCollection<LocationItemViewModel>(locationsItemsViewModel);

        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    private string GetDefaultStateDescription(DatabaseEntities.OrganisationData.LocationEntity locationEntity)
    {
        if (locationEntity.IsDefault)
        {
            return Resources_Strings.Location_Default;
        }
        // A location that is not the default gets an empty string, not null.
        return string.Empty;
    }
    public ICommand LocationSelectedCommand => new AsyncRelayCommand<LocationItemViewModel>(
        async (item) =>
        {
            try
            {
                if (item != null)
                {
                    await ShowLocationPageAsync(item.Id);
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

    public ICommand CreateLocationCommand => new AsyncRelayCommand(
    async () =>
    {
        try
        {
            await ShowLocationPageAsync(null);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
    });

    /// <summary>
    /// Receives null from the create command and the row id from selection. Only a result other
    /// than Unchanged triggers the flag change and the reload.
    /// </summary>
    private async Task ShowLocationPageAsync(Guid? locationId)
    {
        var contentPage = new LocationPage(locationId);
        var result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(contentPage, true);
        if (result != ContentActionExEnum.Unchanged)
        {
            Result = ChangedEnum.Changed;
            await InitializeAsync();
        }
    }

}
