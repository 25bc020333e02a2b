namespace Lanrobex.App.Views.Dashboard.ExpiredMembershipChart;

/// <summary>
/// The item template loaded by the compiled ExpiredMembershipChartView (an expired membership, ExpiredMembershipItemTemplate).
/// </summary>
public partial class ExpiredMembershipChartView
{
    /// <summary>
    /// A new template object for each item, with the search for resources starting at this view.
    /// </summary>
    private object LoadDataTemplate() => new ExpiredMembershipItemTemplate(this).LoadDataTemplate();
}
