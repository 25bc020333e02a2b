using Microsoft.Maui.Handlers;

namespace Lanrobex.App.Handlers;

/// <summary>
/// Search bar handler of the app: the platform search bar without its native underline
/// (platform views only; nothing to change where no platform view is rendered).
/// </summary>
public class DefaultSearchBarHandler : SearchBarHandler
{
}
