/*
 * Content view whose layout is compiled from its paired XAML at build time.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Memberships.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _MembershipHistoryItemView : ContentView
{
    public _MembershipHistoryItemView()
    {
        // Builds the XAML-declared content; without this call the view renders empty.
        InitializeComponent();
    }
}
