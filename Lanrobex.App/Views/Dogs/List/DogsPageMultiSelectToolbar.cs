namespace Lanrobex.App.Views.Dogs.List;

/// <summary>
/// The toolbar shown in place of the page toolbar while items are selected.
/// </summary>
public class DogsPageMultiSelectToolbar : ContentView
{
}
