/*
 * Counts selected appointments from each item's IsSelected change and ticks the select-all
 * checkbox only when every appointment in the slot is selected; tapping that checkbox calls
 * SelectAllTap or UnselectAllTap according to its new state.
 */
using Lanrobex.App.Tools;
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Lanrobex.App.Views.Planning;
using Lanrobex.Application.Contracts.Presentation.ViewModels.Vehicles;
using Lanrobex.Application.Contracts.Presentation.ViewModels.Planning;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Closures.InsertUpdate;

public partial class _CancelReservationStepView : ContentView
{
    /// <summary>
    /// Changes only in SelectCheckBox, so it stays accurate only if every IsSelected change raises
    /// that event.
    /// </summary>
    int nbSelected = 0;
    private void SelectCheckBox(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
    {
        if (sender is SelectableScheduleAppointmentViewModel model && e.PropertyName == "IsSelected")
        {
            if(model.IsSelected)
            {
                nbSelected += 1;
            }
            else
            {
                nbSelected--;
            }
            // With three appointments, the third selection makes the count 3 and ticks select-all;
            // deselecting one makes it 2 and clears it.
            CheckAllCheckbox.IsSelected = nbSelected == _viewModel.AppointmentsInSlot.Count;
        }
    }

    private void SelectAll(object? sender, EventArgs e)
    {
        if(sender is CheckboxButton checkbox && ListAppointments != null)
        {
            if (checkbox.IsSelected == true)
            {
                this.SelectAllTap();
            }
            else
            {
                this.UnselectAllTap();
            }
        }
    }

    public _CancelReservationStepView()
	{
        InitializeComponent();
    }
}
