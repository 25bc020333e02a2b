/*
 * Badge view whose constructor just loads its XAML-defined layout.
 */
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views.Dogs.Badge;

public partial class MuzzleBadge : ContentView
{
	public MuzzleBadge()
	{
		InitializeComponent();
	}
}
