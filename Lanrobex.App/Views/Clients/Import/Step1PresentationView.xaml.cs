/*
 * A MAUI content view whose layout comes entirely from its compiled XAML.
 */
using LocalizationResourceManager.Maui;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.Import;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class Step1PresentationView : ContentView
{
    public Step1PresentationView()
    {
        // Builds the XAML-declared controls; named elements stay null until this runs.
        InitializeComponent();
    }
}
