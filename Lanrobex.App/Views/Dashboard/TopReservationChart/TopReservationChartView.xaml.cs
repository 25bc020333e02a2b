/*
 * Code-behind for a dashboard chart view that loads its XAML and exposes its binding context as a
 * typed view model.
 */
using Lanrobex.App.ViewModels.Dashboard.TopReservationChart;

namespace Lanrobex.App.Views.Dashboard.TopReservationChart;

public partial class TopReservationChartView : ContentView
{
    /// <summary>
    /// Null whenever BindingContext is unset or holds a different type, because "as" never throws.
    /// </summary>
    public TopReservationChartViewModel ViewModel => BindingContext as TopReservationChartViewModel;
    public TopReservationChartView()
    {
        InitializeComponent();
    }
}
