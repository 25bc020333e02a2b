namespace Lanrobex.App.Controls;

/// <summary>
/// The frame of the app (a Border whose stroke and shadow come from its style).
/// </summary>
public class CustomFrame : Border
{
}
