/*
 * Gives the client filter view a parameterless constructor that builds its components through
 * InitializeComponent.
 */
using Lanrobex.App.ViewModels.Clients.List;
using Lanrobex.App.Views.Shared;

namespace Lanrobex.App.Views.Clients.List;

public partial class ClientFilterView : ContentView, IFilterView
{
    public ClientFilterView()
    {
        InitializeComponent();
    }
}
