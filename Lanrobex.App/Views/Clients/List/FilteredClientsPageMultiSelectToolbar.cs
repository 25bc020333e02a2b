namespace Lanrobex.App.Views.Clients.List;

/// <summary>
/// The toolbar shown in place of the page toolbar while items are selected.
/// </summary>
public class FilteredClientsPageMultiSelectToolbar : ContentView
{
}
