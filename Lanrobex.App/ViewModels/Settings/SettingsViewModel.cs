/*
 * Backs the settings screen. It exposes flags telling whether the organisation has any active
 * activities, offers, payment modes and locations, and whether reservations are enabled, plus
 * commands that push settings pages. InitializeAsync fills the flags by querying
 * OrganisationDataService one query after another. The list-page commands await a ChangedEnum from
 * the pushed page and rerun InitializeAsync only when it reports Changed. Navigation and loading
 * exceptions go to ExceptionService instead of propagating.
 */
using System.Windows.Input;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Account;
using Lanrobex.App.Views.Planning.List;
using Lanrobex.App.Views.Settings.Activity;
using Lanrobex.App.Views.Settings.Level;
using Lanrobex.App.Views.Settings.Location;
using Lanrobex.App.Views.Settings.MyData;
using Lanrobex.App.Views.Settings.Offer;
using Lanrobex.App.Views.Settings.PaymentMode;
using Lanrobex.App.Views.Settings.ReservationConfiguration;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.OrganisationData;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Settings;

/// <summary>
/// View model for the settings view.
/// </summary>
public class SettingsViewModel : ViewModelBase
{
    #region Properties

    /// <summary>
    /// Backing fields for the flags below. Each starts false and keeps its last value if a later
    /// step of InitializeAsync fails before reaching it.
    /// </summary>
    private bool hasActiveLocations;

    private bool hasActiveOffers;

    private bool hasActivePaymentModes;

    private bool hasActiveActivities;

    private bool isReservationEnabled;

    /// <summary>
    /// Gets or sets the title of the page.
    /// </summary>
    public string Title
    {
        get => title;

        set => SetProperty(ref title, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether active locations.
    /// </summary>
    public bool HasActiveLocations
    {
        get => hasActiveLocations;

        set => SetProperty(ref hasActiveLocations, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether active offers.
    /// </summary>
    public bool HasActiveOffers
    {
        get => hasActiveOffers;

        set => SetProperty(ref hasActiveOffers, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether active payment modes.
    /// </summary>
    public bool HasActivePaymentModes
    {
        get => hasActivePaymentModes;

        set => SetProperty(ref hasActivePaymentModes, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether active activities.
    /// </summary>
    public bool HasActiveActivities
    {
        get => hasActiveActivities;

        set => SetProperty(ref hasActiveActivities, value);
    }

    /// <summary>
    /// Gets or sets a value indicating whether the reservation function is enabled.
    /// </summary>
    public bool IsReservationEnabled
    {
        get => isReservationEnabled;

        set => SetProperty(ref isReservationEnabled, value);
    }

    #endregion

    #region Commands

    /// <summary>
    /// Gets the my data command.
    /// </summary>
    public ICommand MyDataCommand => new AsyncRelayCommand(async () =>
    {
        // Each read of a command property builds a new AsyncRelayCommand, so a binding uses the
        // instance it got when it read the property. Failures while pushing the page are reported
        // through ExceptionService rather than thrown out of the command.
        try
        {
            await NavigationService.PushAsync(new MyDataPage());
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the activity command.
    /// </summary>
    public ICommand ActivityListCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // The activity list page returns a ChangedEnum when popped. Only Changed reloads the
            // flags, because adding, removing or disabling an activity can change
            // HasActiveActivities. Any other result leaves the flags as they were.
            var changed = await NavigationService.PushWithResultAsync<ChangedEnum>(new ActivityListPage());
            // InitializeAsync catches its own exceptions, so a failed reload is reported there and
            // does not reach this catch.
            if (changed == ChangedEnum.Changed) await InitializeAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the level command.
    /// </summary>
    public ICommand LevelListCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Levels feed no flag here, but a Changed result still reloads all flags through
            // InitializeAsync.
            var changed = await NavigationService.PushWithResultAsync<ChangedEnum>(new LevelListPage());
            if (changed == ChangedEnum.Changed) await InitializeAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the location command.
    /// </summary>
    public ICommand LocationListCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Reloading after a change keeps HasActiveLocations in step with locations edited on
            // the pushed page.
            var changed = await NavigationService.PushWithResultAsync<ChangedEnum>(new LocationListPage());
            if (changed == ChangedEnum.Changed) await InitializeAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the offer command.
    /// </summary>
    public ICommand OfferListCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Same pattern: only a Changed result from the offer list refreshes HasActiveOffers
            // and the other flags.
            var changed = await NavigationService.PushWithResultAsync<ChangedEnum>(new OfferListPage());
            if (changed == ChangedEnum.Changed) await InitializeAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the payment mode command.
    /// </summary>
    public ICommand PaymentModeListCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // Same pattern for payment modes: only a Changed result refreshes
            // HasActivePaymentModes.
            var changed =
                await NavigationService.PushWithResultAsync<ChangedEnum>(new PaymentModeListPage());
            if (changed == ChangedEnum.Changed) await InitializeAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the planning configuration command.
    /// </summary>
    public ICommand PlanningConfigurationCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await NavigationService.PushAsync(new PlanningConfigurationPage());
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the organisation command.
    /// </summary>
    public ICommand OrganisationCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await NavigationService.PushAsync(new OrganisationPage());
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    /// <summary>
    /// Gets the reservation configuration command.
    /// </summary>
    public ICommand ReservationConfigurationCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            // This page returns no result and nothing is reloaded afterwards, so
            // IsReservationEnabled keeps its old value until InitializeAsync runs again.
            await NavigationService.PushAsync(new ReservationConfigurationPage());
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    #endregion

    #region Methods

    /// <summary>
    /// Backing field for Title. It starts as an empty string rather than null.
    /// </summary>
    private string title = string.Empty;

    /// <summary>
    /// Initializes a new instance of the <see cref="SettingsViewModel"/> class.
    /// </summary>
    public SettingsViewModel()
    {
    }

    /// <inheritdoc />
    public async Task InitializeAsync()
    {
        // Set before the try so that the finally block clears it whether loading succeeds or
        // fails.
        IsBusy = true;
        try
        {
            // The queries are awaited in sequence. If one throws, the remaining ones are skipped
            // and their flags keep their previous values. Each filter excludes deleted and
            // disabled items, so a flag is true only when at least one usable item exists.
            var activities = await OrganisationDataService.GetAllActivitiesAsync(new ActivityFilter
            {
                IncludeDeleted = false,
                IncludeDisabled = false
            });

            // For example, two enabled activities give true; a list holding only deleted or
            // disabled activities comes back empty and gives false.
            HasActiveActivities = activities.Count > 0;

            var offers = await OrganisationDataService.GetAllOffersAsync(new OfferFilter
            {
                IncludeDeleted = false,
                IncludeDisabled = false
            });

            HasActiveOffers = offers.Count > 0;

            var paymentModes = await OrganisationDataService.GetAllPaymentModesAsync(new PaymentModeFilter
            {
                IncludeDeleted = false,
                IncludeDisabled = false
            });

            HasActivePaymentModes = paymentModes.Count > 0;

            // IsClientAddress = false also leaves client addresses out, so only the organisation's
            // own locations count toward HasActiveLocations.
            var locations = await OrganisationDataService.GetAllLocationsAsync(new LocationFilter
            {
                IncludeDeleted = false,
                IncludeDisabled = false,
                IsClientAddress = false
            });

            HasActiveLocations = locations.Count > 0;

            var reservationConfiguration = await OrganisationDataService.GetReservationConfigurationAsync();
            // Copied straight from the stored configuration. This is the only flag not derived
            // from a count.
            IsReservationEnabled = reservationConfiguration.IsReservationEnabled;
        }
        catch (Exception exception)
        {
            // Swallowed after handling and not rethrown, so callers such as the list commands
            // never see a load failure.
            await ExceptionService.HandleExceptionAsync(exception);
        }
        finally
        {
            IsBusy = false;
        }
    }

    #endregion
}
