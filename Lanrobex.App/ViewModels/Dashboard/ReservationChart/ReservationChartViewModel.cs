/*
 * Fetches active and canceled reservation counts for an organisation, date range and interval,
 * replaces both bindable series with new collections, and returns the data's min and max dates to
 * whoever calls LoadSeriesAsync.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Dashboard.ReservationChart;

/// <summary>
/// Chart of the active and canceled reservations over time.
/// </summary>
public class ReservationChartViewModel : DateIntervalChartViewModel
{
    private ObservableCollection<DateNumberPoint> serieActiveReservations = [];
    private ObservableCollection<DateNumberPoint> serieCanceledReservations = [];

    public ObservableCollection<DateNumberPoint> SerieActiveReservations
    {
        get => serieActiveReservations;
        set => SetProperty(ref serieActiveReservations, value);
    }

    public ObservableCollection<DateNumberPoint> SerieCanceledReservations
    {
        get => serieCanceledReservations;
        set => SetProperty(ref serieCanceledReservations, value);
    }

    protected override async Task<(DateTime? minDate, DateTime? maxDate)> LoadSeriesAsync(DateTime startDate, DateTime endDate, DateIntervalEnum dateInterval)
    {
        var chartData = await DashboardService.CalculateReservationChartAsync(new ReservationChartParameter(OrganisationId, startDate, endDate, dateInterval));

        // Each series is replaced with a new collection rather than edited, so a bound chart gets
        // one property change per series.
        SerieActiveReservations = new ObservableCollection<DateNumberPoint>(chartData.SerieActiveReservations);
        SerieCanceledReservations = new ObservableCollection<DateNumberPoint>(chartData.SerieCanceledReservations);
        // One positive count in either series is enough: active 0, 0 with canceled 0, 2 gives
        // true, while all zeros in both give false.
        HasData = SerieActiveReservations.Any(point => point.Count > 0) || SerieCanceledReservations.Any(point => point.Count > 0);

        return (chartData.MinDate, chartData.MaxDate);
    }
}
