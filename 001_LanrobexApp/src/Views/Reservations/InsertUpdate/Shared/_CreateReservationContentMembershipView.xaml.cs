namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _CreateReservationContentMembershipView : ContentView
{
    public _CreateReservationContentMembershipView()
    {
        InitializeComponent();
    }
}
