namespace Lanrobex.App.Views.Dashboard.MemberReservationChart;

public partial class MemberReservationChartView : ContentView
{
}
