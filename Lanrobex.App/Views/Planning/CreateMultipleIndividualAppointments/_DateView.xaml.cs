/*
 * Code-behind for a XAML content view with no logic beyond loading its markup.
 */
using Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;

namespace Lanrobex.App.Views.Planning.CreateMultipleIndividualAppointments;

public partial class _DateView : ContentView
{
	public _DateView()
	{
		InitializeComponent();
	}
}
