/*
 * Loads its compiled XAML layout; the code-behind adds nothing beyond initialization.
 */
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Views;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _ActivityIndicatorView : ContentView
{
    public _ActivityIndicatorView()
    {
        InitializeComponent();
    }
}
