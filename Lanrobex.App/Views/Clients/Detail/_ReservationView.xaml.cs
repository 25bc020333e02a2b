/*
 * Code-behind that only loads this content view's compiled XAML markup.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
#nullable disable

namespace Lanrobex.App.Views.Clients.Detail;

[XamlCompilation (XamlCompilationOptions.Compile)]
public partial class _ReservationView : ContentView
{
	public _ReservationView ()
	{
		// Without this call the XAML-declared elements are never created.
		InitializeComponent ();
	}
}
