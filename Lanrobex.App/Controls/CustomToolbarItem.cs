namespace Lanrobex.App.Controls;

/// <summary>
/// The toolbar item of the app.
/// </summary>
public class CustomToolbarItem : ToolbarItem
{
}
