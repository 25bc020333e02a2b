/*
 * Wires the settings page to its view model. Each tap gesture and the clear-cache button run a
 * view model command, while badges, a second column and a loading indicator show or hide through
 * bindings on view model properties. The view model comes in through the constructor, and all
 * wiring happens once, at construction.
 */
namespace Lanrobex.App.Views.Settings;

public partial class SettingsPage
{
    public SettingsPage(ViewModels.Settings.SettingsViewModel viewModel)
    {
        // Must run first, because it creates the named elements that every later line assigns to
        // or binds.
        InitializeComponent();
        BindingContext = viewModel;

        // === Organisations ===
        OrganisationTapGesture.Command = viewModel.OrganisationCommand;

        // === Niveaux (Level) ===
        LevelListTapGesture.Command = viewModel.LevelListCommand;

        // === Sites (Locations) ===
        LocationListTapGesture.Command = viewModel.LocationListCommand;
        // The binding names viewModel as its source, so the badge follows HasActiveLocations even
        // if BindingContext is replaced later. The other badges and the loading indicator use the
        // same pattern.
        LocationsBadge.SetBinding(IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(nameof(viewModel.HasActiveLocations),
                converter: Utilis.Helper.StringHasValueConverter, source: viewModel));

        // === Métiers (Activities) ===
        ActivityListTapGesture.Command = viewModel.ActivityListCommand;
        ActivitiesBadge.SetBinding(IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(nameof(viewModel.HasActiveActivities),
                converter: Utilis.Helper.StringHasValueConverter, source: viewModel));

        // === Offers ===
        OfferListTapGesture.Command = viewModel.OfferListCommand;
        OffersBadge.SetBinding(IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(nameof(viewModel.HasActiveOffers),
                converter: Utilis.Helper.StringHasValueConverter, source: viewModel));

        // === Payment Modes ===
        PaymentModeListTapGesture.Command = viewModel.PaymentModeListCommand;
        PaymentModesBadge.SetBinding(IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(nameof(viewModel.HasActivePaymentModes),
                converter: Utilis.Helper.StringHasValueConverter, source: viewModel));

        // === Paramètres globaux ===
        PlanningConfigurationTapGesture.Command = viewModel.PlanningConfigurationCommand;

        // Réservation
        ReservationTapGesture.Command = viewModel.ReservationConfigurationCommand;

        // The second column's visibility follows IsReservationEnabled as passed through
        // BoolConverter.
        SwitchColumnTwo.SetBinding(IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(nameof(viewModel.IsReservationEnabled),
                converter: Utilis.Helper.BoolConverter, source: viewModel));

        // The button runs MyDataCommand through its own Command property rather than through a tap
        // gesture.
        BtnClearCache.Command = viewModel.MyDataCommand;

        // === Indicateur de chargement ===
        ActivityIndicator.SetBinding(IsVisibleProperty,
            new Microsoft.Maui.Controls.Binding(nameof(viewModel.IsBusy), source: viewModel));
    }
}
