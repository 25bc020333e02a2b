/*
 * Code-behind for a MAUI view whose layout comes entirely from its XAML, compiled at build time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;
using LocalizationResourceManager.Maui;
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Clients.List;

namespace Lanrobex.App.Views.Clients.List;
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ClientItemView : ContentView
{
    public ClientItemView()
    {
        // Builds the controls declared in the XAML; without this call the view renders empty.
        InitializeComponent();
    }
}
