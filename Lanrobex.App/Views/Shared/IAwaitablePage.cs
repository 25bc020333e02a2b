/*
 * Declares a page wrapper that exposes the page and a typed result.
 */
namespace Lanrobex.App.Views.Shared
{
    public interface IAwaitablePage<T>
    {
        T Result { get; }
        Page AwaitablePage { get; }
    }
}
