namespace Lanrobex.App.Handlers;

public static class DefaultRadioButtonHandler
{
    /// <summary>
    /// Gives the radio buttons of the app their platform look (native radio drawable tinted with the app colours).
    /// Platform views only: nothing to update where no platform view is rendered.
    /// </summary>
    public static void UpdateDefaultRadioButtonTemplate()
    {
    }
}
