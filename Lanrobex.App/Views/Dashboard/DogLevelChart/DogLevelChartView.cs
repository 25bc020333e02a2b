namespace Lanrobex.App.Views.Dashboard.DogLevelChart;

/// <summary>
/// The dashboard chart of the dogs by level (its view model is the BindingContext set by the DashboardPage).
/// </summary>
public class DogLevelChartView : ContentView
{
}
