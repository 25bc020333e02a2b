namespace Lanrobex.App.Controls;

/// <summary>
/// The search bar of the app.
/// </summary>
public class CustomSearchBar : SearchBar
{
}
