/*
 * Code-behind for a content view whose layout comes from its build-time compiled XAML.
 */
using Lanrobex.App.Controls;
using Lanrobex.App.Converters;
using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.Views.Shared;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _AvatarGroup : ContentView
{
	public _AvatarGroup()
	{
		// Creates the elements declared in the paired XAML; without this call the view stays
		// empty.
		InitializeComponent();
	}
}
