/*
 * Code-behind for a week-layout appointment view, loaded from compiled XAML, that exposes its
 * binding context as a ScheduleAppointmentViewModel.
 */
using Lanrobex.App.ViewModels.Planning.List;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls.Xaml;
using Grid = Microsoft.Maui.Controls.Grid;
using Label = Microsoft.Maui.Controls.Label;

namespace Lanrobex.App.Views.Planning.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ScheduleAppointmentWeekView : ContentView
{
    /// <summary>
    /// Null when the binding context is unset or of another type, since the cast uses "as".
    /// </summary>
    public ScheduleAppointmentViewModel ViewModel => BindingContext as ScheduleAppointmentViewModel;

    public ScheduleAppointmentWeekView()
    {
        InitializeComponent();
    }
}
