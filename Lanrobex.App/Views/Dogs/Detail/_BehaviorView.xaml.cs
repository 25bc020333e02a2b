/*
 * Code-behind for a MAUI view whose XAML is compiled at build time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dogs.Detail
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class _BehaviorView : ContentView
	{
		public _BehaviorView()
		{
			// Loads the children declared in XAML; without this call the view stays empty.
			InitializeComponent();
		}
	}
}
