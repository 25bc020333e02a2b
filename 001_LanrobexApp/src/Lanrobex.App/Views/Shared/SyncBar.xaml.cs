using Lanrobex.App.ViewModels.Shared;

namespace Lanrobex.App.Views.Shared;

public partial class SyncBar : ContentView
{
    public SyncBar()
    {
        InitializeComponent();
    }
}
