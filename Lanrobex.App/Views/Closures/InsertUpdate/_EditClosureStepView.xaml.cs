/*
 * A MAUI content view whose layout is defined in XAML compiled at build time.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Closures.InsertUpdate;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _EditClosureStepView : ContentView
{
    public _EditClosureStepView()
    {
        // Builds the elements declared in the XAML; without this call the view stays empty.
        InitializeComponent();
    }
}
