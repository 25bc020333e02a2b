/*
 * Code-behind for a XAML content view; its constructor only builds the elements declared in
 * markup.
 */
using Lanrobex.App.ViewModels.Clients.Import;

namespace Lanrobex.App.Views.Clients.Import;

public partial class _Step4RemainingUnitCountBannerView : ContentView
{
    public _Step4RemainingUnitCountBannerView()
    {
        InitializeComponent();
    }
}
