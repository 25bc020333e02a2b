/*
 * Backs a MAUI ContentView whose XAML is compiled at build time and loaded on construction.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dogs.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class DogItemView : ContentView
{
	public DogItemView()
    {
        InitializeComponent();
    }
}
