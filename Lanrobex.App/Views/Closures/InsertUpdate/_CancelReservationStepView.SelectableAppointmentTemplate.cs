/*
 * Builds the row template for the cancel-reservation step. Each row pairs a check box bound to the
 * item's selection flag with a day view that shows the wrapped appointment.
 */
using Lanrobex.Application.Services;
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Mopups.Interfaces;
using Lanrobex.App.Views.Reservations;
using Lanrobex.App.Views.Planning.List;

namespace Lanrobex.App.Views.Closures.InsertUpdate;

public partial class _CancelReservationStepView : ContentView
{

    private static DataTemplate CreateSelectableAppointmentTemplate()
    {
        // The lambda runs each time the template is instantiated, so every row gets its own grid,
        // check box and day view.
        return new DataTemplate(() =>
        {
            // The Auto column fits the check box, and the Star column gives the remaining width to
            // the day view.
            var grid = new Grid
            {
                ColumnDefinitions =
                {
                    new ColumnDefinition(GridLength.Auto),
                    new ColumnDefinition(GridLength.Star)
                },
                RowDefinitions =
                {
                    new RowDefinition(new GridLength(52d))
                }
            };

            var checkBox = new CheckBox
            {
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetRow(checkBox, 0);
            Grid.SetColumn(checkBox, 0);
            // IsChecked binds two-way by default, so ticking the box writes IsSelected on the
            // row's item.
            checkBox.SetBinding(CheckBox.IsCheckedProperty, nameof(SelectableScheduleAppointmentViewModel.IsSelected));
            grid.Children.Add(checkBox);

            var dayView = new ScheduleAppointmentDayView();
            Grid.SetRow(dayView, 0);
            Grid.SetColumn(dayView, 1);
            // Rebinds the day view's context to the nested appointment view model, so its own
            // bindings resolve against the appointment rather than the selectable wrapper.
            dayView.SetBinding(BindingContextProperty, nameof(SelectableScheduleAppointmentViewModel.ScheduleAppointmentViewModel));
            grid.Children.Add(dayView);

            return grid;
        });
    }

}
