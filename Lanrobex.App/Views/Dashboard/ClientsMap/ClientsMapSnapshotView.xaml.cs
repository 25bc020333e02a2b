/*
 * Code-behind for a content view whose XAML is compiled at build time and loaded on construction.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dashboard.ClientsMap;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ClientsMapSnapshotView : ContentView
{
    public ClientsMapSnapshotView()
    {
        // Builds the controls declared in the XAML, so named elements are usable only after this
        // call.
        InitializeComponent();
    }
}
