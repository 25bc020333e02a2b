/*
 * Fills two date series, members with and without reservations, from the dashboard service for the
 * range and interval that DateIntervalChartViewModel passes. It returns the data's first and last
 * dates so the base class can set the zoom.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Dashboard.MemberReservationChart;

/// <summary>
/// Chart of the members with and without reservations over time.
/// </summary>
public class MemberReservationChartViewModel : DateIntervalChartViewModel
{
    private ObservableCollection<DateNumberPoint> serieActive = [];
    private ObservableCollection<DateNumberPoint> serieInactive = [];

    public ObservableCollection<DateNumberPoint> SerieActive
    {
        get => serieActive;
        set => SetProperty(ref serieActive, value);
    }

    public ObservableCollection<DateNumberPoint> SerieInactive
    {
        get => serieInactive;
        set => SetProperty(ref serieInactive, value);
    }

    protected override async Task<(DateTime? minDate, DateTime? maxDate)> LoadSeriesAsync(DateTime startDate, DateTime endDate, DateIntervalEnum dateInterval)
    {
        var chartData = await DashboardService.CalculateMemberReservationChartAsync(new MemberReservationChartParameter(OrganisationId, startDate, endDate, dateInterval));

        SerieActive = new ObservableCollection<DateNumberPoint>(chartData.SerieActive);
        SerieInactive = new ObservableCollection<DateNumberPoint>(chartData.SerieInactive);
        // HasData is true when either series has a point above zero, so all-zero series count as
        // no data. For example, counts 0, 0 and 0, 3 give true.
        HasData = SerieActive.Any(point => point.Count > 0) || SerieInactive.Any(point => point.Count > 0);

        return (chartData.MinDate, chartData.MaxDate);
    }
}
