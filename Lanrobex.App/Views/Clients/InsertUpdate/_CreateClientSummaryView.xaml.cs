/*
 * Code-behind for a content view that loads its markup and exposes its binding context as the
 * summary view model.
 */
using Lanrobex.App.ViewModels.Clients.InsertUpdate;

namespace Lanrobex.App.Views.Clients.InsertUpdate;

public partial class _CreateClientSummaryView : ContentView
{
    /// <summary>
    /// Returns null when BindingContext is unset or of another type, because the as cast does not
    /// throw.
    /// </summary>
    public CreateClientSummaryViewModel ViewModel => BindingContext as CreateClientSummaryViewModel;

    public _CreateClientSummaryView()
    {
        InitializeComponent();
    }
}
