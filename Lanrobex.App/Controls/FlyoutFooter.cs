namespace Lanrobex.App.Controls;

/// <summary>
/// The footer of the flyout: the version of the app.
/// </summary>
public class FlyoutFooter : ContentView
{
    public FlyoutFooter()
    {
        // The version is read once, when the footer is built.
        Content = new Label
        {
            Text = AppInfo.VersionString,
            HorizontalTextAlignment = TextAlignment.Center,
            Margin = new Thickness(10)
        };
    }
}
