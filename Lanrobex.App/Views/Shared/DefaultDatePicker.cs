namespace Lanrobex.App.Views.Shared;

/// <summary>
/// The date picker of the app.
/// </summary>
public class DefaultDatePicker : DatePicker
{
}
