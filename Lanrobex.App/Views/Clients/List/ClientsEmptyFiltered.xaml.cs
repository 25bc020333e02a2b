/*
 * Code-behind for a MAUI content view whose layout is defined in its XAML, compiled at build time.
 */
namespace Lanrobex.App.Views.Clients.List;

using Lanrobex.App.ViewModels.Clients.List;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

[Microsoft.Maui.Controls.Xaml.XamlCompilation(Microsoft.Maui.Controls.Xaml.XamlCompilationOptions.Compile)]
public partial class ClientsEmptyFiltered : Microsoft.Maui.Controls.ContentView
{
	public ClientsEmptyFiltered()
	{
		// Builds the XAML-declared content; skipping it leaves the view empty.
		InitializeComponent();
	}
}
