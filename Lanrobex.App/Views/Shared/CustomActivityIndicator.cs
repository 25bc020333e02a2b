namespace Lanrobex.App.Views.Shared;

/// <summary>
/// The activity indicator of the app.
/// </summary>
public class CustomActivityIndicator : ActivityIndicator
{
    public CustomActivityIndicator()
    {
        // Running from construction, so it spins wherever it is shown until IsRunning is cleared.
        IsRunning = true;
    }
}
