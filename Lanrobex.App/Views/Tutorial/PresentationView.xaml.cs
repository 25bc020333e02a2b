/*
 * MAUI content view whose XAML is compiled at build time.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Tutorial;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class PresentationView : ContentView
{
    public PresentationView() {
        // Builds the XAML-declared layout; without it the view stays empty.
        InitializeComponent();
    }
}
