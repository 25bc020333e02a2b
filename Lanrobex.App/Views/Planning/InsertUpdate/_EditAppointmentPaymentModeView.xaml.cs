/*
 * Code-behind for a XAML-compiled view; constructing it only loads the control tree defined in its
 * markup.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Planning.InsertUpdate;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Xaml;
using Font = Microsoft.Maui.Font;

namespace Lanrobex.App.Views.Planning.InsertUpdate;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _EditAppointmentPaymentModeView
{
	public _EditAppointmentPaymentModeView()
	{
		// Elements named in the markup stay null until this call returns.
		InitializeComponent();
	}
}
