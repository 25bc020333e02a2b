/*
 * Wraps a schedule appointment view model with a selection flag. Any real change to that flag is
 * broadcast as a ScheduleAppointmentSelectedChanged message on the default weak-reference
 * messenger.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Planning.List;
using CommunityToolkit.Mvvm.Messaging;

namespace Lanrobex.App.ViewModels.Closures.InsertUpdate;

public class SelectableScheduleAppointmentViewModel : ViewModelBase
{
    private bool isSelected;
    public bool IsSelected
    {
        get => isSelected;
        set
        {
            // SetProperty returns true only on an actual change, so reassigning the same value
            // sends nothing. For the same reason, the constructor announces only an initial true.
            if (SetProperty(ref isSelected, value))
                WeakReferenceMessenger.Default.Send(new ScheduleAppointmentSelectedChanged(this));
        }
    }

    private ScheduleAppointmentViewModel scheduleAppointmentViewModel;
    public ScheduleAppointmentViewModel ScheduleAppointmentViewModel
    {
        get => scheduleAppointmentViewModel;
        set => SetProperty(ref scheduleAppointmentViewModel, value);
    }

    public SelectableScheduleAppointmentViewModel(bool isSelected, ScheduleAppointmentViewModel scheduleAppointmentViewModel)
    {
        IsSelected = isSelected;
        ScheduleAppointmentViewModel = scheduleAppointmentViewModel;
    }
}
