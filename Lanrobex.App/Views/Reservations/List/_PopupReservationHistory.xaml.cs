/*
 * Popup page for reservation history that takes its view model by constructor injection and sends
 * both background taps and the back button to the view model's CloseCommand, so the view model
 * decides how closing happens.
 */
using Mopups.Pages;
using Lanrobex.App.ViewModels.Reservations.List;
using Mopups.Animations;
using Mopups.Enums;

namespace Lanrobex.App.Views.Reservations.List;

public partial class _PopupReservationHistory : PopupPage
{
    public _PopupReservationHistory(PopupReservationHistoryViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    /// <summary>
    /// Returns null if BindingContext has been replaced by another type; the overrides below then
    /// skip the close command.
    /// </summary>
    public PopupReservationHistoryViewModel? ViewModel => BindingContext as PopupReservationHistoryViewModel;

    protected override bool OnBackgroundClicked()
    {
        ViewModel?.CloseCommand.Execute(null);
        return false; // Prevent automatic closing by the library
    }

    protected override bool OnBackButtonPressed()
    {
        ViewModel?.CloseCommand.Execute(null);
        return true; // Prevent automatic closing by the library
    }
}
