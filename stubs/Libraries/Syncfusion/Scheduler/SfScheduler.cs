// Stand-in for Syncfusion.Maui.Scheduler's view types (not served here): the scheduler control, its appointment
// wrapper, header details and event args, as the planning page uses them. No rendering: the scheduler keeps its
// dates and appointments source; its tap/long-press/view events are raised by the (absent) UI only.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
using System.Collections;

namespace Syncfusion.Maui.Scheduler
{
    public class SfScheduler : View
    {
        public static readonly BindableProperty DisplayDateProperty = BindableProperty.Create(nameof(DisplayDate), typeof(DateTime), typeof(SfScheduler), null, BindingMode.TwoWay,
            defaultValueCreator: _ => DateTime.Now);
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime?), typeof(SfScheduler), null, BindingMode.TwoWay);
        public static readonly BindableProperty AppointmentsSourceProperty = BindableProperty.Create(nameof(AppointmentsSource), typeof(IEnumerable), typeof(SfScheduler));

        public event EventHandler<SchedulerTappedEventArgs> Tapped;
        public event EventHandler<SchedulerLongPressedEventArgs> LongPressed;
        public event EventHandler<SchedulerViewChangedEventArgs> ViewChanged;

        public DateTime DisplayDate { get => (DateTime)GetValue(DisplayDateProperty); set => SetValue(DisplayDateProperty, value); }
        public DateTime? SelectedDate { get => (DateTime?)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
        public IEnumerable AppointmentsSource { get => (IEnumerable)GetValue(AppointmentsSourceProperty); set => SetValue(AppointmentsSourceProperty, value); }
    }

    /// <summary>An appointment as the scheduler holds it; <see cref="DataItem"/> is the app's own item.</summary>
    public class SchedulerAppointment
    {
        public object DataItem { get; set; }
    }

    /// <summary>Binding context of the scheduler's header template.</summary>
    public class SchedulerHeaderDetails
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }
    }

    public class SchedulerTappedEventArgs : EventArgs
    {
        public SchedulerElement Element { get; set; }

        public DateTime? Date { get; set; }

        public IReadOnlyList<object> Appointments { get; set; } = Array.Empty<object>();
    }

    public class SchedulerLongPressedEventArgs : EventArgs
    {
        public SchedulerElement Element { get; set; }

        public DateTime? Date { get; set; }
    }

    public class SchedulerViewChangedEventArgs : EventArgs
    {
        public List<DateTime> NewVisibleDates { get; set; } = new List<DateTime>();
    }
}
