/*
 * Declares a filter view that exposes its View, clears its filter and returns the filter as an
 * object.
 */
namespace Lanrobex.App.Views.Shared
{
    public interface IFilterView
    {
        View View { get; }
        Task ClearFilterAsync();
        Task<object> GetFilterAsync();
    }
}
