/*
 * Code-behind for a ContentView whose constructor only loads its XAML-declared layout.
 */
using Lanrobex.App.ViewModels.Planning.InsertUpdate;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _EditAppointmentRepeatView : ContentView
{
	public _EditAppointmentRepeatView()
	{
		InitializeComponent();
	}
}
