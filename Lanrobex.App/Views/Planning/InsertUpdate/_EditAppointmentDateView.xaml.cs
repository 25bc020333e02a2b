/*
 * Resets an appointment-date editing view's bound model and controls to a non-repeated, editable
 * state when constructed.
 */
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _EditAppointmentDateView : ContentView
{
	public _EditAppointmentDateView()
	{
		InitializeComponent();

		if (BindingContext is EditAppointmentDateViewModel viewModel)
		{
			viewModel.IsRepeated = false;
			viewModel.IsDateReadonly = false;

			if (Switch != null) Switch.IsToggled = false;
			// IsDateReadonly was just set to false, so the edit button starts disabled.
			if (btEdit != null) btEdit.IsEnabled = viewModel.IsDateReadonly;
		}
	}
}
