/*
 * Code-behind for a content view whose content is built by InitializeComponent.
 */
namespace Lanrobex.App.Views.Clients.Import;


public partial class UnitCountDifferencesItemView : ContentView
{
    public UnitCountDifferencesItemView()
    {
        InitializeComponent();
    }
}
