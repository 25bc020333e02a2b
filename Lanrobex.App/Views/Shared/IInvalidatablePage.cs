namespace Lanrobex.App.Views.Shared
{
    /// <summary>Used to force a new value/http request on MVVM onAppering method even if the page/viewModel already has a last known value</summary>
    public interface IInvalidatablePage
    {
        /// <summary>
        /// Both flags have public setters, so code outside the page can change them.
        /// </summary>
        bool IsInvalidated { get; set; }
        bool IsAppeared { get; set; }
        Page Page { get; }
    }
}
