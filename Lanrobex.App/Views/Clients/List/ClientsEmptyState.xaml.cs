/*
 * Content view whose constructor only builds the layout declared in its XAML.
 */
using Lanrobex.App.ViewModels.Clients.List;

namespace Lanrobex.App.Views.Clients.List;

public partial class ClientsEmptyState : ContentView
{
    public ClientsEmptyState()
    {
        InitializeComponent();
    }
}
