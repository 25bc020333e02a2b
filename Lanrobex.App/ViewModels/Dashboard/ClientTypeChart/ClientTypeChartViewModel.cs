/*
 * Loads the client-type pie for an organisation from the dashboard service into a point collection
 * whose summed counts give the client count. IncludeDisabledChartViewModel decides when
 * LoadSerieAsync runs and which archived flag it gets.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Parameters;

namespace Lanrobex.App.ViewModels.Dashboard.ClientTypeChart;

/// <summary>
/// Pie of the clients by type (active, inactive, prospect), archived clients included or not.
/// </summary>
public class ClientTypeChartViewModel : IncludeDisabledChartViewModel
{
    private ObservableCollection<StringNumberPoint> serieClientTypes = [];

    public ObservableCollection<StringNumberPoint> SerieClientTypes
    {
        get => serieClientTypes;
        set
        {
            SetProperty(ref serieClientTypes, value);
            // ClientCount and HasData are computed from the collection, so replacing it must
            // announce both of them. Edits inside the collection raise nothing for them.
            OnPropertyChanged(nameof(ClientCount));
            OnPropertyChanged(nameof(HasData));
        }
    }

    /// <summary>
    /// For example, points of 3, 0 and 2 give 5, and an empty serie gives 0 with HasData false.
    /// </summary>
    public int ClientCount => SerieClientTypes.Sum(point => point.Count);

    public bool HasData => ClientCount > 0;

    protected override async Task LoadSerieAsync(Guid organisationId, bool includeDisabled)
    {
        var chartData = await DashboardService.CalculateClientTypeChartAsync(new ClientTypeChartParameter(organisationId, includeDisabled));
        SerieClientTypes = new ObservableCollection<StringNumberPoint>(chartData.Serie);
    }
}
