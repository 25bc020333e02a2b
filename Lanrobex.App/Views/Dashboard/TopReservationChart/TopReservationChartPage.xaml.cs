/*
 * Page whose constructor hands view model initialization, with organisation id, optional period
 * and zero, to an extension helper.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dashboard.TopReservationChart;
using Lanrobex.App.ViewModels.Shared.PopupSelectablePeriod;

namespace Lanrobex.App.Views.Dashboard.TopReservationChart;

public partial class TopReservationChartPage : ContentPage
{
    /// <summary>
    /// Yields null rather than throwing when BindingContext is another type.
    /// </summary>
    public TopReservationChartViewModel ViewModel => BindingContext as TopReservationChartViewModel;

    public TopReservationChartPage(Guid organisationId, SelectablePeriodViewModel periodItem = null)
    {
        InitializeComponent();

        // ViewModel is read only when the lambda runs, so BindingContext must be set by then.
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(organisationId, periodItem, 0), null);
    }
}
