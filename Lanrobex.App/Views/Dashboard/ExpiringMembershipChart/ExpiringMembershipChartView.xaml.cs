/*
 * Code-behind for a content view: after loading its XAML layout, its only behavior is clearing a
 * Syncfusion list's selection each time an item is tapped.
 */
using Lanrobex.App.Models;
using Lanrobex.App.ViewModels.Dashboard.ExpiringMembershipChart;

namespace Lanrobex.App.Views.Dashboard.ExpiringMembershipChart;

public partial class ExpiringMembershipChartView : ContentView
{
    public ExpiringMembershipChartView()
    {
        // Builds the layout declared in the XAML; it must run before any element defined there is
        // used.
        InitializeComponent();
    }

    private async void ListView_ItemTapped(object sender, Syncfusion.Maui.ListView.ItemTappedEventArgs e)
    {
        // Reset the SelectedItem to null to allow re-selection
        if (sender is Syncfusion.Maui.ListView.SfListView listView)
        {
            listView.SelectedItem = null;
        }
    }
}
