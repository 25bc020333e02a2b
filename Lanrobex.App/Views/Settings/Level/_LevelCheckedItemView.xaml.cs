/*
 * Code-behind for a MAUI ContentView whose content is declared in XAML compiled at build time.
 */
namespace Lanrobex.App.Views.Settings.Level;

using Extensions;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _LevelCheckedItemView
    : ContentView
{
    public _LevelCheckedItemView()
    {
        // Builds the XAML-declared children, so named elements are only usable after this call.
        InitializeComponent();
    }
}
