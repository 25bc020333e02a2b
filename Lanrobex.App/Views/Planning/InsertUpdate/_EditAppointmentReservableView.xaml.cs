/*
 * Code-behind for a MAUI content view whose XAML layout is compiled at build time.
 */
using Microsoft.Maui.Controls.Xaml;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _EditAppointmentReservableView : ContentView
{
	public _EditAppointmentReservableView()
	{
		// Builds the XAML-defined children; named elements stay null until this call runs.
		InitializeComponent();
	}
}
