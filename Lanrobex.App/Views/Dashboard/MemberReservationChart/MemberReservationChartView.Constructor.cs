/*
 * Constructs a content view whose XAML layout the XamlCompilation attribute compiles at build
 * time.
 */
using Lanrobex.App.ViewModels.Dashboard.MemberReservationChart;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Dashboard.MemberReservationChart;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MemberReservationChartView : ContentView
{
    /// <summary>
    /// Constructor
    /// </summary>
    public MemberReservationChartView()
    {
        // Builds the XAML tree and assigns named element fields, so those fields are only set
        // after this call.
        InitializeComponent();
    }
}
