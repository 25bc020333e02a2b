/*
 * Code-behind for a XAML content view whose elements are all declared in its markup.
 */
using Lanrobex.App.ViewModels.Clients.Import;

namespace Lanrobex.App.Views.Clients.Import;

public partial class _Step4InfoBannerView : ContentView
{
    public _Step4InfoBannerView()
    {
        InitializeComponent();
    }
}
