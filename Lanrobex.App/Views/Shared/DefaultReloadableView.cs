namespace Lanrobex.App.Views.Shared;

/// <summary>
/// A view that can ask its page to reload or to search (RequestReload, RequestSearch events).
/// </summary>
public class DefaultReloadableView : ContentView
{
    public event EventHandler RequestReload;

    public event EventHandler RequestSearch;

    /// <summary>
    /// Public so the view's own controls can raise it; with no subscriber nothing happens.
    /// </summary>
    public void OnRequestReload() => RequestReload?.Invoke(this, EventArgs.Empty);

    public void OnRequestSearch() => RequestSearch?.Invoke(this, EventArgs.Empty);
}
