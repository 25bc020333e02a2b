/*
 * Code-behind for a content view whose constructor only loads its XAML layout.
 */
using Lanrobex.App.ViewModels.Planning.InsertUpdate;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _EditAppointmentReservableProspectView : ContentView
{
	public _EditAppointmentReservableProspectView()
	{
		// Builds the XAML-declared child elements, so they exist only after this call.
		InitializeComponent();
	}
}
