/*
 * Lists memberships from the dashboard service for the period from a chosen start date to the end
 * of today, limited to a maximum row count. The start choices are rebuilt from today's date on
 * each use and default to one month back. The user can change the choice in a popup, and each
 * change reloads the list. InitializeAsync stores the organisation and the limit, loads, and
 * subscribes to ChartDataChanged. ViewMoreCommand opens a page with the same organisation and
 * start choice.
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
using Lanrobex.App.Views.Dashboard.ExpiredMembershipChart;
using Lanrobex.App.Views.Shared.PopupSelectableDate;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Dashboard.ExpiredMembershipChart;

/// <summary>
/// Memberships ended (date reached or units consumed) since a chosen date.
/// </summary>
public class ExpiredMembershipChartViewModel : ViewModelBase
{
    private SelectableDateViewModel startDateItem;
    private ObservableCollection<ExpiredMembershipData> details = [];
    private Guid organisationId;
    private int maxDetailCount;

    public ExpiredMembershipChartViewModel()
    {
        // Index 3 is the one-month choice in GetStartDateItems.
        startDateItem = GetStartDateItems()[3];
    }

    public SelectableDateViewModel StartDateItem
    {
        get => startDateItem;
        set
        {
            SetProperty(ref startDateItem, value);
            OnPropertyChanged(nameof(StartDateLabel));
        }
    }

    /// <summary>
    /// Every choice built by GetStartDateItems carries a date, which this getter reads directly.
    /// </summary>
    public string StartDateLabel => string.Format(Resources_Strings.Generic_SinceDateFormat, StartDateItem.ValidatableDate.Value!.Value.ToDateString());

    public ObservableCollection<ExpiredMembershipData> Details
    {
        get => details;
        set => SetProperty(ref details, value);
    }

    /// <summary>
    /// HasData is computed from Details, so ReloadChartAsync announces it after replacing the
    /// collection.
    /// </summary>
    public bool HasData => Details.Any();

    /// <summary>
    /// A limit of zero or less hides the view-more link. The dashboard passes MaxDetailCount.
    /// </summary>
    public bool ShowViewMore => maxDetailCount > 0;

    /// <summary>
    /// The list is built anew on each call from today's date, so the dates move with the day. The
    /// last item starts at today and is the only one flagged true.
    /// </summary>
    private static List<SelectableDateViewModel> GetStartDateItems()
    {
        DateTime today = DateTime.Today;

        return new()
        {
            new(nameof(Resources_Strings.Generic_Since1Week), Resources_Strings.Generic_Since1Week, today.AddDays(-7), false),
            new(nameof(Resources_Strings.Generic_Since2Weeks), Resources_Strings.Generic_Since2Weeks, today.AddDays(-14), false),
            new(nameof(Resources_Strings.Generic_Since3Weeks), Resources_Strings.Generic_Since3Weeks, today.AddDays(-21), false),
            new(nameof(Resources_Strings.Generic_Since1Month), Resources_Strings.Generic_Since1Month, today.AddMonths(-1), false),
            new(nameof(Resources_Strings.Generic_Since2Months), Resources_Strings.Generic_Since2Months, today.AddMonths(-2), false),
            new(nameof(Resources_Strings.Generic_SinceADate), Resources_Strings.Generic_SinceADate, today, true)
        };
    }

    public async Task InitializeAsync(Guid organisationId, SelectableDateViewModel startDateItem, int maxDetailCount)
    {
        this.organisationId = organisationId;
        this.maxDetailCount = maxDetailCount;

        // A null argument keeps the current choice, which is the one-month default when nothing
        // else has been set.
        if (startDateItem is not null)
        {
            StartDateItem = startDateItem;
        }

        await ReloadChartAsync();

        // Announced after the load, because ShowViewMore depends on the maxDetailCount stored
        // above.
        OnPropertyChanged(nameof(ShowViewMore));

        // Unregistering first avoids the exception a second registration for the same token would
        // raise.
        WeakReferenceMessenger.Default.Unregister<ChartDataChanged, MessageToken>(this, MessageToken);
        WeakReferenceMessenger.Default.Register<ChartDataChanged, MessageToken>(this, MessageToken, async (sender, message) =>
        {
            try
            {
                await ReloadChartAsync();
            }
            catch (Exception exception)
            {
                await ExceptionService.HandleExceptionAsync(exception);
            }
        });
    }

    public ICommand EditStartDateCommand => new AsyncRelayCommand(async () =>
    {
        try
        {
            List<SelectableDateViewModel> startDateItems = GetStartDateItems();
            // The list is new, so the stored item is matched by Id rather than by reference. First
            // throws if no Id matches.
            SelectableDateViewModel selectedItem = startDateItems.First(item => item.Id == StartDateItem.Id);

            PopupSelectableDateViewModel viewModel = new(Resources_Strings.Dashboard_ExpiredMembership_PopupStartDateTitle, startDateItems, selectedItem);
            _PopupSelectableDate popup = new _PopupSelectableDate(viewModel);

            await NavigationService.PushPopupAsync(popup);

            // Waits until the popup closes. Any result but OK leaves the start date and the list
            // as they were.
            if (await popup.PopupClosedTask is OKCancelEnum.OK)
            {
                StartDateItem = viewModel.SelectedItem;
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
            await NavigationService.PushAsync(new ExpiredMembershipChartPage(organisationId, StartDateItem));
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
            ExpiredMembershipChartData chartData = await DashboardService.CalculateExpiredMembershipChartAsync(
                new ExpiredMembershipChartParameter(organisationId, StartDateItem.ValidatableDate.Value!.Value, DateTime.Today.AddDays(1), maxDetailCount));

            Details = new ObservableCollection<ExpiredMembershipData>(chartData.Details);
            OnPropertyChanged(nameof(HasData));
        }
        finally
        {
            IsBusy = false;
            IsInitialized = true;
        }
    }
}
