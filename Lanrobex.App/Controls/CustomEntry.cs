namespace Lanrobex.App.Controls;

/// <summary>
/// The entry of the app.
/// </summary>
public class CustomEntry : Entry
{
}
