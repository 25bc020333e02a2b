/*
 * Code-behind for a settings page that hands its view model's asynchronous initialization to a
 * page extension method.
 */
namespace Lanrobex.App.Views.Settings.ReservationConfiguration;

using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Settings.ReservationConfiguration;

public partial class DefaultReservationDelayPage
{
    /// <summary>
    /// Is null when BindingContext holds any other type.
    /// </summary>
    private DefaultReservationDelayViewModel ViewModel => BindingContext as DefaultReservationDelayViewModel;

    public DefaultReservationDelayPage()
    {
        InitializeComponent();

        // The lambda reads ViewModel only when it runs, so it sees the binding context in place at
        // that point rather than at construction.
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync());
    }
}
