using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;

namespace Lanrobex.App.ViewModels.Dashboard;

/// <summary>
/// Common part of the dashboard charts of one serie counted today, archived items included or not (chosen with a switch).
/// </summary>
public abstract class IncludeDisabledChartViewModel : ViewModelBase
{
    private Guid organisationId;
    private bool includeDisabled;

    public bool IncludeDisabled
    {
        get => includeDisabled;
        set
        {
            // Before the first load, a toggle only stores the value, which InitializeAsync then
            // reads.
            if (SetProperty(ref includeDisabled, value) && IsInitialized)
            {
                // Not awaited because a setter cannot await. Errors are caught inside
                // ReloadChartSafeAsync.
                _ = ReloadChartSafeAsync();
            }
        }
    }

    public async Task InitializeAsync(Guid organisationId)
    {
        this.organisationId = organisationId;

        await ReloadChartAsync();

        // Unregister first so a repeated InitializeAsync does not register twice, which throws.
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
            await LoadSerieAsync(organisationId, IncludeDisabled);
        }
        finally
        {
            IsBusy = false;
            // Set even when loading throws, so later toggles still reload.
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Loads the chart's serie of the organisation, archived items included or not.
    /// </summary>
    protected abstract Task LoadSerieAsync(Guid organisationId, bool includeDisabled);
}
