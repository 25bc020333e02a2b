// Stand-in for Syncfusion.Maui.Picker (not served here): the date and time pickers the app opens from its popups
// and pages. No rendering: the picker keeps its selected value and open state; its OK/Cancel events are raised
// by the (absent) UI only.
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
namespace Syncfusion.Maui.Picker
{
    public abstract class PickerBase : View
    {
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(PickerBase), false, BindingMode.TwoWay);

        public event EventHandler OkButtonClicked;
        public event EventHandler CancelButtonClicked;

        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }
    }

    public class SfDatePicker : PickerBase
    {
        public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(nameof(SelectedDate), typeof(DateTime), typeof(SfDatePicker), null, BindingMode.TwoWay,
            defaultValueCreator: _ => DateTime.Today);

        public DateTime SelectedDate { get => (DateTime)GetValue(SelectedDateProperty); set => SetValue(SelectedDateProperty, value); }
    }

    public class SfTimePicker : PickerBase
    {
        public static readonly BindableProperty SelectedTimeProperty = BindableProperty.Create(nameof(SelectedTime), typeof(TimeSpan), typeof(SfTimePicker), null, BindingMode.TwoWay,
            defaultValueCreator: _ => DateTime.Now.TimeOfDay);

        public TimeSpan SelectedTime { get => (TimeSpan)GetValue(SelectedTimeProperty); set => SetValue(SelectedTimeProperty, value); }
    }
}
