// Stand-in for CommunityToolkit.Maui.Markup (not served here): the fluent Bind(...) the app's C#-built views call,
// and the GridRowsColumns class they import statically (none of its members is used).
using Microsoft.Maui;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using Microsoft.Maui.Hosting;
namespace CommunityToolkit.Maui.Markup
{
    public static class BindableObjectExtensions
    {
        /// <summary>Binds <paramref name="targetProperty"/> to <paramref name="path"/> and returns the bindable.</summary>
        public static TBindable Bind<TBindable>(this TBindable bindable, BindableProperty targetProperty, string path = ".", BindingMode mode = BindingMode.Default,
            IValueConverter converter = null, object converterParameter = null, string stringFormat = null, object source = null)
            where TBindable : BindableObject
        {
            bindable.SetBinding(targetProperty, new Binding(path, mode, converter, converterParameter, stringFormat, source));
            return bindable;
        }
    }

    /// <summary>
    /// This stub is empty, unlike the toolkit's class, which holds the Rows and Columns helpers.
    /// </summary>
    public static class GridRowsColumns
    {
    }
}
