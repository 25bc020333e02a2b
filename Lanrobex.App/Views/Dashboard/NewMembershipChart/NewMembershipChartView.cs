namespace Lanrobex.App.Views.Dashboard.NewMembershipChart;

/// <summary>
/// The dashboard chart of the new memberships (its view model is the BindingContext set by the DashboardPage).
/// </summary>
public class NewMembershipChartView : ContentView
{
}
