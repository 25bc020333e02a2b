/*
 * Code-behind for a XAML view whose constructor only loads its markup.
 */
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _EditAppointmentReservableInactiveClientView
{
    public _EditAppointmentReservableInactiveClientView()
    {
        // Without this call, the elements declared in the XAML are never created.
        InitializeComponent();
    }
}
