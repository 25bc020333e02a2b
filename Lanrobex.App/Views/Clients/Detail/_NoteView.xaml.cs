/*
 * A MAUI content view whose constructor only loads its layout from the paired XAML markup.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.Views.Notes.List;
using CommunityToolkit.Maui.Core.Extensions;
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Shapes;

namespace Lanrobex.App.Views.Clients.Detail;

public partial class _NoteView : ContentView
{
    public _NoteView()
	{
		// Builds the markup's elements; any code added here must follow this call to use them.
		InitializeComponent();
	}
}
