/*
 * Page that builds its XAML layout, then binds to the view model it receives and exposes that
 * model back with its concrete type.
 */
using Lanrobex.App.Helpers;
using Lanrobex.App.ViewModels.Clients.Import;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Extensions;

namespace Lanrobex.App.Views.Clients.Import;

public partial class UnitCountDifferencesPage
{
    /// <summary>
    /// The cast runs on every read, so it returns null when BindingContext is null and throws if
    /// another type replaces it.
    /// </summary>
    public UnitCountDifferencesViewModel ViewModel => (UnitCountDifferencesViewModel)BindingContext;
    
    public UnitCountDifferencesPage(UnitCountDifferencesViewModel viewModel)
    {
        InitializeComponent();
        
        BindingContext = viewModel;
    }
}
