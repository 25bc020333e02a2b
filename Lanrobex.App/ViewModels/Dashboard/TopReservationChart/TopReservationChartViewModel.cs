/*
 * Shows a ranking of clients by reservation count from a chosen start date, capped at a given
 * number of ranks. InitializeAsync stores the organisation and the cap, adopts a caller's period
 * when one is given, loads the ranking, then listens for ChartDataChanged messages on this view
 * model's token to reload. EditPeriodCommand lets the user pick another period in a popup and
 * reloads. ViewMoreCommand opens a full page with the same organisation and period. Every load
 * goes through ReloadChartAsync, which also drives IsBusy and IsInitialized.
 */
using System.Collections.ObjectModel;
using System.Windows.Input;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using Lanrobex.App.Services.Dashboard.Datas;
using Lanrobex.App.Services.Dashboard.Parameters;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Shared.PopupSelectableDate;
using Lanrobex.App.ViewModels.Shared.PopupSelectablePeriod;
using Lanrobex.App.Views.Dashboard.TopReservationChart;
using Lanrobex.App.Views.Shared.PopupSelectableDate;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Dashboard.TopReservationChart;

/// <summary>
/// Ranking of the clients with the most reservations over a chosen period.
/// </summary>
public class TopReservationChartViewModel : ViewModelBase
{
    private SelectablePeriodViewModel periodItem;
    private ObservableCollection<TopReservationData> ranking = [];
    private Guid organisationId;
    private int maxRankCount;

    public TopReservationChartViewModel()
    {
        // Defaults to the second period item (this month) until InitializeAsync passes another
        // one.
        periodItem = GetPeriodItems()[1];
    }

    public SelectablePeriodViewModel PeriodItem
    {
        get => periodItem;
        set
        {
            SetProperty(ref periodItem, value);
            // PeriodLabel derives from PeriodItem, so it is raised by hand on every set.
            OnPropertyChanged(nameof(PeriodLabel));
        }
    }

    public string PeriodLabel => string.Format(Resources_Strings.Generic_SinceDateFormat, PeriodItem.StartDate.ToDateString());

    public ObservableCollection<TopReservationData> Ranking
    {
        get => ranking;
        set => SetProperty(ref ranking, value);
    }

    public bool HasData => Ranking.Any();

    /// <summary>
    /// The link to the full ranking appears only when a positive cap was given. It is raised once
    /// in InitializeAsync, since maxRankCount changes only there.
    /// </summary>
    public bool ShowViewMore => maxRankCount > 0;

    private static List<SelectablePeriodViewModel> GetPeriodItems()
    {
        DateTime today = DateTime.Today;
        // Days back to the culture's first day of week; adding 7 keeps the value non-negative
        // before the modulo. Example: today Sunday (0) with Monday (1) first gives (0 - 1 + 7) % 7
        // = 6, so the week started six days ago.
        int daysSinceFirstDayOfWeek = ((int)today.DayOfWeek - (int)System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek + 7) % 7;

        // Rebuilt from today's date on every call, so start dates stay current; because the
        // instances are new, EditPeriodCommand matches the current period by Id.
        return new()
        {
            new(nameof(Resources_Strings.Generic_ThisWeek), Resources_Strings.Generic_ThisWeek, today.AddDays(-daysSinceFirstDayOfWeek), false),
            new(nameof(Resources_Strings.Generic_ThisMonth), Resources_Strings.Generic_ThisMonth, new DateTime(today.Year, today.Month, 1), false),
            new(nameof(Resources_Strings.Generic_Since1Month), Resources_Strings.Generic_Since1Month, today.AddMonths(-1), false),
            new(nameof(Resources_Strings.Generic_Since2Months), Resources_Strings.Generic_Since2Months, today.AddMonths(-2), false),
            new(nameof(Resources_Strings.Generic_SinceADate), Resources_Strings.Generic_SinceADate, today, true)
        };
    }

    public async Task InitializeAsync(Guid organisationId, SelectablePeriodViewModel periodItem, int maxRankCount)
    {
        this.organisationId = organisationId;
        this.maxRankCount = maxRankCount;

        if (periodItem is not null)
        {
            PeriodItem = periodItem;
        }

        await ReloadChartAsync();

        OnPropertyChanged(nameof(ShowViewMore));

        // Unregistering first lets InitializeAsync run more than once, since
        // WeakReferenceMessenger throws when the same recipient registers twice for one message
        // type and token.
        WeakReferenceMessenger.Default.Unregister<ChartDataChanged, MessageToken>(this, MessageToken);
        WeakReferenceMessenger.Default.Register<ChartDataChanged, MessageToken>(this, MessageToken, async (sender, message) =>
        {
            try
            {
                // The handler is an async void lambda that nothing awaits, so its failures are
                // handed to ExceptionService here.
                await ReloadChartAsync();
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });
    }

    public ICommand EditPeriodCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            List<SelectableDateViewModel> periodItems = GetPeriodItems().Cast<SelectableDateViewModel>().ToList();
            // The current period is found by Id among the new instances. First throws if no item
            // matches, which lands in the catch below.
            SelectableDateViewModel selectedItem = periodItems.First(item => item.Id == PeriodItem.Id);

            PopupSelectableDateViewModel viewModel = new(Resources_Strings.Dashboard_TopReservation_PopupPeriodTitle, periodItems, selectedItem);
            _PopupSelectableDate popup = new _PopupSelectableDate(viewModel);

            await NavigationService.PushPopupAsync(popup);

            if (await popup.PopupClosedTask is OKCancelEnum.OK)
            {
                // The popup's selection comes from the same list of period items, so it casts back
                // safely to the period type.
                PeriodItem = (SelectablePeriodViewModel)viewModel.SelectedItem;
                await ReloadChartAsync();
            }
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    public ICommand ViewMoreCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            await NavigationService.PushAsync(new TopReservationChartPage(organisationId, PeriodItem));
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
    });

    private async Task ReloadChartAsync()
    {
        IsBusy = true;
        try
        {
            // IsInitialized is set in the finally even when this call throws; the exception still
            // reaches the caller.
            TopReservationChartData chartData = await DashboardService.CalculateTopReservationChartAsync(
                new TopReservationChartParameter(organisationId, PeriodItem.StartDate, PeriodItem.EndDate, maxRankCount));

            Ranking = new ObservableCollection<TopReservationData>(chartData.Ranking);
            OnPropertyChanged(nameof(HasData));
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
}
