/*
 * Code-behind for a XAML content view that only loads its markup.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Planning.InsertUpdate;

namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _EditAppointmentBannerNotAppliedIfReservationView : ContentView
{
    public _EditAppointmentBannerNotAppliedIfReservationView()
    {
        // Builds the controls declared in the paired XAML; without it the view stays empty.
        InitializeComponent();
    }
}
