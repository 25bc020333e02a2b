/*
 * Constructs a MAUI view whose paired XAML is compiled at build time.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Shared;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class TestView
{
	public TestView()
	{
		// Builds the controls declared in the paired XAML.
		InitializeComponent();
	}
}
