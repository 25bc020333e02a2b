/*
 * Gives the view typed access to its binding context as a view model.
 */
using Lanrobex.App.ViewModels.Dashboard.ExpiredMembershipChart;

namespace Lanrobex.App.Views.Dashboard.ExpiredMembershipChart;

public partial class ExpiredMembershipChartView
{
    /// <summary>
    /// Null if BindingContext is unset or of another type.
    /// </summary>
    public ExpiredMembershipChartViewModel? ViewModel => BindingContext as ExpiredMembershipChartViewModel;
    
}
