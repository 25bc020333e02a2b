using Mopups.Animations;

namespace Lanrobex.App.Animations.Popup;

/// <summary>
/// The scale animation of a popup, scaling from its top left corner.
/// </summary>
public class ScaleTopLeftAnimation : ScaleAnimation
{
}
