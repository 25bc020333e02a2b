namespace Lanrobex.App.Extensions;

public static class ShellExtensions
{
    /// <summary>
    /// Closes the flyout menu when it is open; returns true when it was open.
    /// </summary>
    public static bool ResetFlyoutIsPresented(this Shell shell)
    {
        // When the flyout is already closed, nothing is set and false is returned.
        if (!shell.FlyoutIsPresented) { return false; }

        shell.FlyoutIsPresented = false;
        return true;
    }
}
