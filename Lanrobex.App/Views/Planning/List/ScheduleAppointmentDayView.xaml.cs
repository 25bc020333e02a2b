/*
 * Code-behind for a day-layout appointment view whose content comes from its compiled XAML, bound
 * to a ScheduleAppointmentViewModel.
 */
using Lanrobex.App.ViewModels.Planning.List;
using Microsoft.Maui.Controls.Compatibility;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Planning.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ScheduleAppointmentDayView : ContentView
{
    public ScheduleAppointmentViewModel ViewModel => BindingContext as ScheduleAppointmentViewModel;

    public ScheduleAppointmentDayView()
    {
        InitializeComponent();
    }
}
