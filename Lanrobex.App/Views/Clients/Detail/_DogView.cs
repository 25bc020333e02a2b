namespace Lanrobex.App.Views.Clients.Detail;

/// <summary>
/// The dogs of the client on the client page (bound to the ClientViewModel of the page).
/// </summary>
public class _DogView : ContentView
{
}
