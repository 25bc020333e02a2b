namespace Lanrobex.App.Controls;

/// <summary>
/// The image button of the app (an image and a text executing ClickedCommand).
/// </summary>
public class ImageButton : Lanrobex.App.Views.Shared._ImageButton
{
}
