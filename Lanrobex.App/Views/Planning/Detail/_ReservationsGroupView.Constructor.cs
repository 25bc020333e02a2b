/*
 * Constructs the reservations group view, building its layout from markup that is compiled at
 * build time.
 */
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

#nullable disable

namespace Lanrobex.App.Views.Planning.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _ReservationsGroupView : ContentView
{
    public _ReservationsGroupView()
    {
        // Creates the controls declared in the paired XAML, so named elements stay null until this
        // call.
        this.InitializeComponent();
    }
}
