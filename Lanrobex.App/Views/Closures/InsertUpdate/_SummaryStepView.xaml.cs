/*
 * Code-behind for a MAUI content view whose layout comes from XAML compiled at build time.
 */
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.App.Views.Shared;
using Lanrobex.App.ViewModels.Closures.InsertUpdate;

namespace Lanrobex.App.Views.Closures.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _SummaryStepView : ContentView
{
	public _SummaryStepView()
	{
		InitializeComponent();
	}
}
