/*
 * Loads the dogs of an organisation, counted by level, into a serie whose summed counts give
 * DogCount. IncludeDisabledChartViewModel decides when this runs and with which archived flag.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Parameters;

namespace Lanrobex.App.ViewModels.Dashboard.DogLevelChart;

/// <summary>
/// Dogs by current level, archived dogs included or not.
/// </summary>
public class DogLevelChartViewModel : IncludeDisabledChartViewModel
{
    private ObservableCollection<StringNumberPoint> serie = [];

    public ObservableCollection<StringNumberPoint> Serie
    {
        get => serie;
        set
        {
            // Replacing Serie also announces DogCount and HasData, because both are computed from
            // it. An empty serie makes HasData false.
            SetProperty(ref serie, value);
            OnPropertyChanged(nameof(DogCount));
            OnPropertyChanged(nameof(HasData));
        }
    }

    public int DogCount => Serie.Sum(point => point.Count);

    public bool HasData => DogCount > 0;

    protected override async Task LoadSerieAsync(Guid organisationId, bool includeDisabled)
    {
        var chartData = await DashboardService.CalculateDogLevelChartAsync(new DogLevelChartParameter(organisationId, includeDisabled));
        Serie = new ObservableCollection<StringNumberPoint>(chartData.Serie);
    }
}
