
/*
 * Code-behind for a content view whose compiled XAML layout loads when constructed.
 */
namespace Lanrobex.App.Views.Planning.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _ScheduleReservationView : ContentView
{
    public _ScheduleReservationView()
    {
        InitializeComponent();
    }
}
