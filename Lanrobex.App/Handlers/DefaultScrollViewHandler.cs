namespace Lanrobex.App.Handlers;

public static class DefaultScrollViewHandler
{
    /// <summary>
    /// Lets the platform scroll views size their content again after a change of content
    /// (platform views only: nothing to fix where no platform view is rendered).
    /// </summary>
    public static void FixContentAutoSize()
    {
    }
}
