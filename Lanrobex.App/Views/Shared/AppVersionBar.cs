namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A bar showing the version of the app.
/// </summary>
public class AppVersionBar : ContentView
{
    public AppVersionBar()
    {
        // Read once at construction; the label is never updated afterwards.
        Content = new Label { Text = AppInfo.VersionString };
    }
}
