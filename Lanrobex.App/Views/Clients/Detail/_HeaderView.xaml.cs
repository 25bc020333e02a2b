/*
 * Backs a MAUI content view whose XAML markup is compiled at build time.
 */
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _HeaderView : ContentView
{
	public _HeaderView()
	{
		// Named XAML elements stay unset until this call builds them.
		InitializeComponent();
	}
}
