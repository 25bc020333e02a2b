/*
 * Code-behind for a content view whose layout comes entirely from its XAML.
 */
namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _EditAppointmentReservableActiveClientView : ContentView
{
    public _EditAppointmentReservableActiveClientView()
    {
        // Builds the XAML-declared controls, so this must run before they are used.
        InitializeComponent();
    }
}
