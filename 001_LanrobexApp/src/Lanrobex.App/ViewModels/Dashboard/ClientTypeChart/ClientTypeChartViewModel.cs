using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.Dashboard;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;

namespace Lanrobex.App.ViewModels.Dashboard.ClientTypeChart;

/// <summary>
/// Pie of the clients by type (active, inactive, prospect), archived clients included or not.
/// </summary>
public class ClientTypeChartViewModel : ViewModelBase
{
    private Guid organisationId;
    private bool includeDisabled;
    private ObservableCollection<StringNumberPoint> serieClientTypes = [];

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

    public ObservableCollection<StringNumberPoint> SerieClientTypes
    {
        get => serieClientTypes;
        set
        {
            SetProperty(ref serieClientTypes, value);
            OnPropertyChanged(nameof(ClientCount));
            OnPropertyChanged(nameof(HasData));
        }
    }

    public int ClientCount => SerieClientTypes.Sum(point => point.Count);

    public bool HasData => ClientCount > 0;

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
            var chartData = await DashboardService.CalculateClientTypeChartAsync(new ClientTypeChartParameter(organisationId, IncludeDisabled));
            SerieClientTypes = new ObservableCollection<StringNumberPoint>(chartData.Serie);
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
}
