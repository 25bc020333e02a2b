namespace Lanrobex.App.Controls;

/// <summary>
/// The activity indicator view of the app.
/// </summary>
public class ActivityIndicatorView : Lanrobex.App.Views._ActivityIndicatorView
{
}
