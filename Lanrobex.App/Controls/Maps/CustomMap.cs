using Microsoft.Maui.Controls.Maps;
using Map = Microsoft.Maui.Controls.Maps.Map;

namespace Lanrobex.App.Controls.Maps;

/// <summary>
/// The map of the app, showing a pin per item of ItemsSource.
/// </summary>
public class CustomMap : Map
{
}
