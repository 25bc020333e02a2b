/*
 * Code-behind for a compiled XAML content view; its constructor only loads the markup-defined
 * visual tree.
 */
using Lanrobex.App.ViewModels.Planning.CreateMultipleIndividualAppointments;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Planning.CreateMultipleIndividualAppointments;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _WeekView : ContentView
{
    public _WeekView()
	{
		// Builds the elements declared in the XAML, so named elements exist only after this call.
		InitializeComponent();
	}
}
