namespace Lanrobex.App;

/// <summary>
/// Access to the running application (<see cref="TinyIoC.MyApp"/>).
/// </summary>
public static class App
{
    /// <summary>
    /// The running application; null before it is created.
    /// </summary>
    public static TinyIoC.MyApp CurrentApp => Microsoft.Maui.Controls.Application.Current as TinyIoC.MyApp;
}
