using Microsoft.Maui.Controls;

namespace Lanrobex.App.Views.Memberships.InsertUpdate;
/// <summary>
/// A custom control that displays a summary of memberships using a StackLayout.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _MembershipsSummaryView : ContentView
{
    public _MembershipsSummaryView()
    {
        // Builds the XAML-declared children; they don't exist until this call returns.
        InitializeComponent();
    }
}
