/*
 * Code-behind for a MAUI content view whose layout comes from compiled XAML.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dogs.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _LevelView : ContentView
{
	public _LevelView()
	{
        InitializeComponent();
	}
}
