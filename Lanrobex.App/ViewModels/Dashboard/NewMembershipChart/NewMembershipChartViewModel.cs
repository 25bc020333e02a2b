/*
 * Fetches new-membership counts for an organisation, date range and interval, exposes them as one
 * bindable series, and returns the data's min and max dates to whoever calls LoadSeriesAsync.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Dashboard.NewMembershipChart;

/// <summary>
/// Chart of the new memberships over time.
/// </summary>
public class NewMembershipChartViewModel : DateIntervalChartViewModel
{
    private ObservableCollection<DateNumberPoint> serie = [];

    public ObservableCollection<DateNumberPoint> Serie
    {
        get => serie;
        set => SetProperty(ref serie, value);
    }

    protected override async Task<(DateTime? minDate, DateTime? maxDate)> LoadSeriesAsync(DateTime startDate, DateTime endDate, DateIntervalEnum dateInterval)
    {
        var chartData = await DashboardService.CalculateNewMembershipChartAsync(new NewMembershipChartParameter(OrganisationId, startDate, endDate, dateInterval));

        Serie = new ObservableCollection<DateNumberPoint>(chartData.Serie);
        // A series made only of zero counts still reports no data, e.g. points 0, 0, 0 give false.
        HasData = Serie.Any(point => point.Count > 0);

        return (chartData.MinDate, chartData.MaxDate);
    }
}
