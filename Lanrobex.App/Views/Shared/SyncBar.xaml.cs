/*
 * A reusable view bound to the shared sync view model; double-tapping the error message runs that
 * model's show-error command.
 */
using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.Views.Shared;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class SyncBar : ContentView
{
	/// <summary>
	/// Null whenever BindingContext holds something other than a SyncBarViewModel.
	/// </summary>
	public SyncBarViewModel ViewModel => BindingContext as SyncBarViewModel;

	public SyncBar()
	{
		InitializeComponent();
		BindingContext = SyncBarViewModel.Current;
	}

	void ErrorMessage_DoubleTapped(object sender, EventArgs e) => Lanrobex.App.Helpers.CommandHelper.Execute(ViewModel.ShowErrorCommand);
}
