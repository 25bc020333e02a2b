/*
 * Picks the scheduler's data template for each appointment. When the item's DataItem is a
 * ScheduleAppointmentViewModel whose AppointmentOrClosure reports IsClosure(), it returns the
 * closure template, and otherwise the regular appointment template.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Planning.List;
using Syncfusion.Maui.Scheduler;

namespace Lanrobex.App.Controls;

public class AppointmentDaysTemplateSelector : DataTemplateSelector
{
    /// <summary>
    /// Template for a Appointment
    /// </summary>
    public DataTemplate AppointmentTemplate { get; set; }

    /// <summary>
    /// Template for a Closure Appointment
    /// </summary>
    public DataTemplate ClosureAppointmentTemplate { get; set; }

    protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
    {
        // Any item that is not a SchedulerAppointment wrapping a ScheduleAppointmentViewModel gets
        // no template, so null is returned.
        var schedulerAppointment = item as SchedulerAppointment;
        if (schedulerAppointment == null)
            return null;
        
        if (schedulerAppointment.DataItem is not ScheduleAppointmentViewModel vm)
            return null;
        
        if (vm.AppointmentOrClosure.IsClosure()) return ClosureAppointmentTemplate;
        return AppointmentTemplate;
    }
}
