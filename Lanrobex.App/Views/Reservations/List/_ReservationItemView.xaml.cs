/*
 * Code-behind for a XAML content view that only loads its markup.
 */
namespace Lanrobex.App.Views.Reservations.List;

public partial class _ReservationItemView : ContentView
{
    public _ReservationItemView()
	{
        // Builds the elements declared in the XAML; without it the view renders empty.
        InitializeComponent();
    }
}
