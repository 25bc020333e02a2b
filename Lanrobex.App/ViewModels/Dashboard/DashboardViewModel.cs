/*
 * Starts every dashboard chart for the saved account's organisation. Each child view model is
 * created once with this object. InitializeAsync loads the children one after another, each inside
 * its own try block, so a failing chart is reported and the next one still loads. The ranking and
 * list charts get MaxDetailCount as their row limit. The expired-membership chart also gets a null
 * start date, which makes it keep its own default.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Dashboard.ClientsMap;
using Lanrobex.App.ViewModels.Dashboard.ClientTypeChart;
using Lanrobex.App.ViewModels.Dashboard.DogLevelChart;
using Lanrobex.App.ViewModels.Dashboard.ExpiredMembershipChart;
using Lanrobex.App.ViewModels.Dashboard.ExpiringMembershipChart;
using Lanrobex.App.ViewModels.Dashboard.FlopReservationChart;
using Lanrobex.App.ViewModels.Dashboard.MemberReservationChart;
using Lanrobex.App.ViewModels.Dashboard.NewMembershipChart;
using Lanrobex.App.ViewModels.Dashboard.ReservationChart;
using Lanrobex.App.ViewModels.Dashboard.TopReservationChart;

namespace Lanrobex.App.ViewModels.Dashboard;

/// <summary>
/// View model of the DashboardPage: the charts of the organisation, each with its own view model.
/// </summary>
public class DashboardViewModel : ViewModelBase
{
    /// <summary>
    /// Count of rows shown by the ranking and list charts before "view more".
    /// </summary>
    public const int MaxDetailCount = 5;

    public ClientsMapSnapshotViewModel ClientsMapSnapshotViewModel { get; } = new();
    public ReservationChartViewModel ReservationChartViewModel { get; } = new();
    public NewMembershipChartViewModel NewMembershipChartViewModel { get; } = new();
    public MemberReservationChartViewModel MemberReservationChartViewModel { get; } = new();
    public ExpiringMembershipChartViewModel ExpiringMembershipChartViewModel { get; } = new();
    public ExpiredMembershipChartViewModel ExpiredMembershipChartViewModel { get; } = new();
    public TopReservationChartViewModel TopReservationChartViewModel { get; } = new();
    public FlopReservationChartViewModel FlopReservationChartViewModel { get; } = new();
    public ClientTypeChartViewModel ClientTypeChartViewModel { get; } = new();
    public DogLevelChartViewModel DogLevelChartViewModel { get; } = new();

    public async Task InitializeAsync()
    {
        IsBusy = true;
        try
        {
            // If reading the saved account fails, the outer catch reports it and no chart is
            // loaded.
            var account = await AccountService.GetSavedAccountEntityAsync();
            var organisationId = account.OrganisationId;

            // A chart that fails to load leaves the others loading.
            async Task InitializeChartAsync(Func<Task> initializeAsync)
            {
                try
                {
                    await initializeAsync();
                }
                catch (Exception exception)
                {
                    await ExceptionService.HandleExceptionAsync(exception);
                }
            }

            // The charts are awaited in sequence, not in parallel, so they fill in this order.
            // IsBusy stays true until the last one finishes or fails.
            await InitializeChartAsync(() => ClientsMapSnapshotViewModel.InitializeAsync(organisationId));
            await InitializeChartAsync(() => ReservationChartViewModel.InitializeAsync(organisationId));
            await InitializeChartAsync(() => NewMembershipChartViewModel.InitializeAsync(organisationId));
            await InitializeChartAsync(() => MemberReservationChartViewModel.InitializeAsync(organisationId));
            // The expiring chart takes only the row limit. The three below it also take a start
            // date, passed as null.
            await InitializeChartAsync(() => ExpiringMembershipChartViewModel.InitializeAsync(organisationId, MaxDetailCount));
            await InitializeChartAsync(() => ExpiredMembershipChartViewModel.InitializeAsync(organisationId, null, MaxDetailCount));
            await InitializeChartAsync(() => TopReservationChartViewModel.InitializeAsync(organisationId, null, MaxDetailCount));
            await InitializeChartAsync(() => FlopReservationChartViewModel.InitializeAsync(organisationId, null, MaxDetailCount));
            await InitializeChartAsync(() => ClientTypeChartViewModel.InitializeAsync(organisationId));
            await InitializeChartAsync(() => DogLevelChartViewModel.InitializeAsync(organisationId));
        }
        catch (Exception exception)
        {
            await ExceptionService.HandleExceptionAsync(exception);
        }
        finally
        {
            IsBusy = false;
            // IsBusy and IsInitialized are reset in finally, so they also hold after an error in
            // the outer block.
            IsInitialized = true;
        }
    }
}
