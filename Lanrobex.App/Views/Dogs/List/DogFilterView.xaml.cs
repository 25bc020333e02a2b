/*
 * Hosts a DogFilterViewModel in a MAUI view that acts as a filter view, passing clear and
 * get-filter calls straight to that view model.
 */
using Lanrobex.App.ViewModels.Dogs.List;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Dogs.List;

public partial class DogFilterView : ContentView, IFilterView
{
    /// <summary>
    /// Yields null if BindingContext is later set to another type, so both filter methods would
    /// then throw.
    /// </summary>
    public DogFilterViewModel ViewModel => BindingContext as DogFilterViewModel;

    public Microsoft.Maui.Controls.View View => this;

    public DogFilterView(DogFilterViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    public Task ClearFilterAsync() => ViewModel.ClearFilterAsync();

    public async Task<object> GetFilterAsync() => await ViewModel.GetFilterAsync();
}
