/*
 * Lets the user edit an appointment's start and end times through two time pickers. Tapping either
 * effect view fills its picker with the view model's current time and opens it. OK closes the
 * picker and hands the chosen time to the view model asynchronously, while Cancel only closes it.
 * Both halves share the same flow and read and write the view model through ViewModel.
 */
#pragma warning disable

namespace Lanrobex.App.Views.Planning.InsertUpdate
{
    [global::Microsoft.Maui.Controls.Xaml.XamlFilePathAttribute("Views\\Planning\\InsertUpdate\\_EditAppointmentDateView.xaml")]
    [global::Microsoft.Maui.Controls.Xaml.XamlCompilationAttribute(global::Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
    public partial class _EditAppointmentDateView : global::Microsoft.Maui.Controls.ContentView
    {
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        private global::Lanrobex.App.Controls.CustomEffectsView effectViewStartTime;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        private global::Syncfusion.Maui.Picker.SfTimePicker startTimePicker;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        private global::Lanrobex.App.Controls.CustomEffectsView effectViewEndTime;

        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Maui.Controls.SourceGen", "1.0.0.0")]
        private global::Syncfusion.Maui.Picker.SfTimePicker endTimePicker;

        /// <summary>
        /// The as cast yields null when BindingContext is any other type, and every handler below
        /// dereferences ViewModel, so the view must be bound to this view model before a picker is
        /// used.
        /// </summary>
        public global::Lanrobex.App.ViewModels.Planning.InsertUpdate.EditAppointmentDateViewModel ViewModel => BindingContext as global::Lanrobex.App.ViewModels.Planning.InsertUpdate.EditAppointmentDateViewModel;


        private async void SfPickerStartTime_OkButtonClicked(System.Object sender, System.EventArgs e)
        {
            var sfPicker = (global::Syncfusion.Maui.Picker.SfTimePicker)sender;
            // The picker closes before the await, so it is dismissed right away rather than after
            // the view model finishes its work.
            sfPicker.IsOpen = false;

            await ViewModel.OnPickerStartTimeChangedAsync(sfPicker.SelectedTime);
        }

        private async void SfPickerEndTime_OkButtonClicked(System.Object sender, System.EventArgs e)
        {
            var sfPicker = (global::Syncfusion.Maui.Picker.SfTimePicker)sender;
            sfPicker.IsOpen = false;

            await ViewModel.OnPickerEndTimeChangedAsync(sfPicker.SelectedTime);
        }

        /// <summary>
        /// Cancel leaves the view model untouched, so the previously chosen start time stays in
        /// effect.
        /// </summary>
        private void SfPickerStartTime_CancelButtonClicked(System.Object sender, System.EventArgs e)
        {
            var sfPicker = (global::Syncfusion.Maui.Picker.SfTimePicker)sender;
            sfPicker.IsOpen = false;
        }

        private void SfPickerEndTime_CancelButtonClicked(System.Object sender, System.EventArgs e)
        {
            var sfPicker = (global::Syncfusion.Maui.Picker.SfTimePicker)sender;
            sfPicker.IsOpen = false;
        }

        private void effectViewStartTime_TouchUp(System.Object sender, System.EventArgs e)
        {
            // Only hours and minutes are copied, so the seconds become zero; for example, 09:30:45
            // opens the picker at 09:30:00.
            startTimePicker.SelectedTime = new System.TimeSpan(ViewModel.StartTime.Hours, ViewModel.StartTime.Minutes, 0);
            startTimePicker.IsOpen = true;
        }

        private void effectViewEndTime_TouchUp(System.Object sender, System.EventArgs e)
        {
            // This rounds down to the minute in the same way as the start time, before the end
            // picker opens.
            endTimePicker.SelectedTime = new System.TimeSpan(ViewModel.EndTime.Hours, ViewModel.EndTime.Minutes, 0);
            endTimePicker.IsOpen = true;
        }
    }
}
