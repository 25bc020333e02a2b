using Syncfusion.Maui.Charts;

namespace Lanrobex.App.Views.Dashboard.ReservationChart
{
    /// <summary>
    /// The named elements of the compiled ReservationChartView (its zoom behaviour and date axis).
    /// </summary>
    public partial class ReservationChartView
    {
        /// <summary>
        /// Both are assigned in InitializeComponent, whose MemberNotNull tells the compiler they
        /// are non-null afterwards.
        /// </summary>
        private ChartZoomPanBehavior ChartZoomPanBehavior;
        private DateTimeAxis dateTimeAxis;
    }
}
