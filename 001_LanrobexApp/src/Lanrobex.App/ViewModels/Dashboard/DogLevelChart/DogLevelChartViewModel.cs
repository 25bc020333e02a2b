using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;

namespace Lanrobex.App.ViewModels.Dashboard.DogLevelChart;

/// <summary>
/// Dogs by current level, archived dogs included or not.
/// </summary>
public class DogLevelChartViewModel : ViewModelBase
{
    private Guid organisationId;
    private bool includeDisabled;
    private ObservableCollection<StringNumberPoint> serie = [];

    public bool IncludeDisabled
    {
        get => includeDisabled;
        set
        {
            if (SetProperty(ref includeDisabled, value) && IsInitialized)
            {
                _ = ReloadChartSafeAsync();
            }
        }
    }

    public ObservableCollection<StringNumberPoint> Serie
    {
        get => serie;
        set
        {
            SetProperty(ref serie, value);
            OnPropertyChanged(nameof(DogCount));
            OnPropertyChanged(nameof(HasData));
        }
    }

    public int DogCount => Serie.Sum(point => point.Count);

    public bool HasData => DogCount > 0;

    public async Task InitializeAsync(Guid organisationId)
    {
        this.organisationId = organisationId;

        await ReloadChartAsync();

        WeakReferenceMessenger.Default.Unregister<ChartDataChanged, MessageToken>(this, MessageToken);
        WeakReferenceMessenger.Default.Register<ChartDataChanged, MessageToken>(this, MessageToken, async (sender, message) =>
        {
            await ReloadChartSafeAsync();
        });
    }

    private async Task ReloadChartSafeAsync()
    {
        try
        {
            await ReloadChartAsync();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    }

    private async Task ReloadChartAsync()
    {
        IsBusy = true;
        try
        {
            var chartData = await DashboardService.CalculateDogLevelChartAsync(new DogLevelChartParameter(organisationId, IncludeDisabled));
            Serie = new ObservableCollection<StringNumberPoint>(chartData.Serie);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
}
