using Microsoft.Maui.Devices.Sensors;

namespace Lanrobex.App.Controls.Maps;

/// <summary>
/// What a CustomPin of the map shows: where, its address, its label and its colour.
/// </summary>
public class CustomPinViewModel
{
    /// <summary>
    /// Plain data: changing a property here raises no change notification.
    /// </summary>
    public Location Location { get; set; }

    public string Address { get; set; }

    public string Label { get; set; }

    public Color PinColor { get; set; }
}
