using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Dashboard.ExpiredMembershipChart;
using Lanrobex.App.ViewModels.Shared.PopupSelectableDate;

namespace Lanrobex.App.Views.Dashboard.ExpiredMembershipChart;

/// <summary>
/// The whole list of the expired memberships since a date ("view more" of the dashboard chart), as ExpiringMembershipChartPage.
/// </summary>
public class ExpiredMembershipChartPage : ContentPage
{
    /// <summary>
    /// Null if the BindingContext is replaced by anything other than an
    /// ExpiredMembershipChartViewModel.
    /// </summary>
    public ExpiredMembershipChartViewModel ViewModel => BindingContext as ExpiredMembershipChartViewModel;

    public ExpiredMembershipChartPage(Guid organisationId, SelectableDateViewModel startDateItem)
    {
        BindingContext = new ExpiredMembershipChartViewModel();
        Title = Lanrobex.Application.Resources.Resources_Strings.Dashboard_Title;
        Shell.SetTabBarIsVisible(this, false);

        Content = new ScrollView { Content = new ExpiredMembershipChartView() };

        // A constructor cannot await, so loading is handed off here instead of running inline.
        this.ExecuteWithTrackingOnFirstAppearance(() => ViewModel.InitializeAsync(organisationId, startDateItem, 0));
    }
}
