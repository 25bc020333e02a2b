/*
 * Reusable ContentView whose constructor only loads its layout from the paired XAML.
 */
using Lanrobex.App.ViewModels;
using CommunityToolkit.Maui.Views;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Controls;

public partial class FlyoutHeader : ContentView
{
	public FlyoutHeader()
	{
		InitializeComponent();
	}
}
