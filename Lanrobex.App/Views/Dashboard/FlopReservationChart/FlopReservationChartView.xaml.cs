/*
 * Hosts a compiled XAML content view and exposes its binding context as a typed view model.
 */
using Lanrobex.App.ViewModels.Dashboard.FlopReservationChart;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dashboard.FlopReservationChart
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FlopReservationChartView : ContentView
    {
        /// <summary>
        /// Returns null when BindingContext is unset or holds another type, because the as cast
        /// gives null instead of throwing.
        /// </summary>
        public FlopReservationChartViewModel ViewModel => BindingContext as FlopReservationChartViewModel;

        public FlopReservationChartView()
        {
            InitializeComponent();
        }
    }
}
