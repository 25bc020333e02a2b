using Microsoft.Maui.Handlers;

namespace Lanrobex.App.Handlers;

/// <summary>
/// Entry handler of the app: the platform entry without its native underline and padding
/// (platform views only; nothing to change where no platform view is rendered).
/// </summary>
public class DefaultEntryHandler : EntryHandler
{
}
