/*
 * Shared loading for the time-based dashboard charts. A subclass fetches its series for a start
 * date, an end of tomorrow and the selected day, week or month step. This class then turns the
 * dates the subclass returns into the zoom range. InitializeAsync stores the organisation, loads
 * once and subscribes to ChartDataChanged, so later data changes reload the chart. Changing the
 * interval after the first load also reloads, and then raises DateIntervalChange.
 */
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Dashboard;

/// <summary>
/// Common part of the dashboard charts drawn over time, by day, week or month (chosen with a segmented control).
/// </summary>
public abstract class DateIntervalChartViewModel : ViewModelBase
{
    /// <summary>
    /// The order must match DateIntervalItems, because one selected index picks from both lists.
    /// </summary>
    private static readonly List<DateIntervalEnum> DateIntervals = [DateIntervalEnum.Day, DateIntervalEnum.Week, DateIntervalEnum.Month];

    /// <summary>
    /// Week is the starting choice, at index 1.
    /// </summary>
    private int selectedDateIntervalIndex = DateIntervals.IndexOf(DateIntervalEnum.Week);
    private DateTime? minimumDate;
    private DateTime? maximumDate;
    private bool hasData;

    protected Guid OrganisationId { get; private set; }

    /// <summary>
    /// Raised once the chart is reloaded for a newly chosen interval.
    /// </summary>
    public event Action DateIntervalChange;

    public List<string> DateIntervalItems { get; } = [Resources_Strings.Generic_ByDay, Resources_Strings.Generic_ByWeek, Resources_Strings.Generic_ByMonth];

    public int SelectedDateIntervalIndex
    {
        get => selectedDateIntervalIndex;
        set
        {
            if (SetProperty(ref selectedDateIntervalIndex, value))
            {
                OnPropertyChanged(nameof(SelectedDateIntervalEnum));
                OnPropertyChanged(nameof(DateTimeFormat));
                // Before the first load, a new index only changes the derived getters, and
                // InitializeAsync then loads with it.
                if (IsInitialized)
                {
                    // The setter cannot await, so the reload runs unobserved, and its errors are
                    // caught inside ReloadAfterDateIntervalChangedAsync.
                    _ = ReloadAfterDateIntervalChangedAsync();
                }
            }
        }
    }

    /// <summary>
    /// Clamping maps an out-of-range index to the nearest end, so -1 reads as Day and 5 reads as
    /// Month.
    /// </summary>
    public DateIntervalEnum SelectedDateIntervalEnum => DateIntervals[Math.Clamp(SelectedDateIntervalIndex, 0, DateIntervals.Count - 1)];

    public string DateTimeFormat => DashboardService.GetDateTimeFormat(SelectedDateIntervalEnum);

    public DateTime? MinimumDate
    {
        get => minimumDate;
        set => SetProperty(ref minimumDate, value);
    }

    public DateTime? MaximumDate
    {
        get => maximumDate;
        set => SetProperty(ref maximumDate, value);
    }

    public bool HasData
    {
        get => hasData;
        set => SetProperty(ref hasData, value);
    }

    public async Task InitializeAsync(Guid organisationId)
    {
        OrganisationId = organisationId;

        await ReloadChartAsync();

        // WeakReferenceMessenger throws when a recipient registers twice for the same message and
        // token. Unregistering first lets InitializeAsync run again safely.
        WeakReferenceMessenger.Default.Unregister<ChartDataChanged, MessageToken>(this, MessageToken);
        WeakReferenceMessenger.Default.Register<ChartDataChanged, MessageToken>(this, MessageToken, async (sender, message) =>
        {
            try
            {
                // Nothing awaits the message handler, so its errors are caught here.
                await ReloadChartAsync();
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });
    }

    private async Task ReloadAfterDateIntervalChangedAsync()
    {
        try
        {
            await ReloadChartAsync();
            // Raised only after a successful reload. An error skips it.
            DateIntervalChange?.Invoke();
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    }

    protected async Task ReloadChartAsync()
    {
        IsBusy = true;
        try
        {
            var startDate = DashboardService.GetChartStartDate(SelectedDateIntervalEnum);
            // The end is the midnight that starts tomorrow, which takes in the whole of today.
            var (minDate, maxDate) = await LoadSeriesAsync(startDate, DateTime.Today.AddDays(1), SelectedDateIntervalEnum);

            // The service turns the data's first and last dates, which may be null, into the
            // visible zoom range.
            var (zoomMinDate, zoomMaxDate) = DashboardService.GetZoomDates(SelectedDateIntervalEnum, minDate, maxDate);
            MinimumDate = zoomMinDate;
            MaximumDate = zoomMaxDate;
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }

    /// <summary>
    /// Loads the chart's series between the dates and returns the dates of the data found.
    /// </summary>
    protected abstract Task<(DateTime? minDate, DateTime? maxDate)> LoadSeriesAsync(DateTime startDate, DateTime endDate, DateIntervalEnum dateInterval);
}
