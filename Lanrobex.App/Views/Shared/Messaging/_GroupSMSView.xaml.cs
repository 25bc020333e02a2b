/*
 * Code-behind for a content view whose constructor only loads its compiled XAML.
 */
using Lanrobex.App.ViewModels.Shared.Messaging;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Shared.Messaging;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _GroupSMSView : ContentView
{
	public _GroupSMSView()
	{
		InitializeComponent();
	}
}
