namespace Lanrobex.App.ViewModels.Base;

/// <summary>
/// Token of the WeakReferenceMessenger messages exchanged between a view model and its views.
/// </summary>
public class MessageToken
{
}
