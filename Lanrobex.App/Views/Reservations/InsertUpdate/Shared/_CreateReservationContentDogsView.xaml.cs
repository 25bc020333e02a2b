/*
 * Code-behind for a content view whose constructor only builds its XAML-declared controls.
 */
namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

public partial class _CreateReservationContentDogsView : ContentView
{
    public _CreateReservationContentDogsView()
    {
        InitializeComponent();
    }
}
