/*
 * Code-behind for a content view whose layout is defined in compiled XAML markup.
 */
using Lanrobex.App.ViewModels.Clients.Detail;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _MembershipView : ContentView
{
    public _MembershipView()
    {
        // Builds the child elements declared in the markup.
        InitializeComponent();
    }
}
