/*
 * Defines a reusable content view whose markup is compiled ahead of time and loaded on
 * construction.
 */
using Lanrobex.App.ViewModels.Clients.InsertUpdate;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _ClientSummaryView : ContentView
{
    public _ClientSummaryView()
    {
        // Builds the controls declared in the paired XAML; without this call the view stays empty.
        InitializeComponent();
    }
}
