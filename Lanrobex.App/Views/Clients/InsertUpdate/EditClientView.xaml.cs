/*
 * Loads this content view's XAML layout and exposes its binding context typed as the
 * client-editing view model.
 */
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using LocalizationResourceManager.Maui;
using Syncfusion.Maui.Inputs;

namespace Lanrobex.App.Views.Clients.InsertUpdate;

public partial class EditClientView : ContentView
{
	/// <summary>
	/// Yields null when BindingContext is unset or holds some other type.
	/// </summary>
	public EditClientViewModel? ViewModel => BindingContext as EditClientViewModel;

	public EditClientView()
	{
		InitializeComponent();
	}
}
