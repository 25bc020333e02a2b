/*
 * Exposes the client filter UI through the shared filter contract, using the injected view model
 * as binding context and passing clear and read requests to it.
 */
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.Views.Shared;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Clients.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ClientFilterView : ContentView, IFilterView
{
    public ClientFilterViewModel ViewModel => 
        BindingContext as ClientFilterViewModel;

    public ClientFilterView(ClientFilterViewModel viewModel)
    {
        InitializeComponent();
        BindingContext = viewModel;
    }

    public View View => this;
    public Task ClearFilterAsync() => ViewModel.ClearFilterAsync();
    /// <summary>
    /// Awaits the view model's filter and returns it as a plain object to fit the shared contract.
    /// </summary>
    public async Task<object> GetFilterAsync() => await ViewModel.GetFilterAsync();
}
