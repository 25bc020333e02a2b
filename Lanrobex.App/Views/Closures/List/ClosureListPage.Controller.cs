/*
 * Sets the closure list page's binding context on navigation to a controller built with the page
 * itself as its constructor argument.
 */
using Lanrobex.App.Controllers.Closures.List;
using Lanrobex.App.Resources.Strings;
using Lanrobex.App.ViewModels.Closures.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls.Xaml;
using Lanrobex.Application.Exceptions;
using Microsoft.Maui.Controls;
using Lanrobex.App.Converters;

namespace Lanrobex.App.Views.Closures.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ClosureListPage : ContentPage, IAwaitablePage<ChangedEnum>
{

    protected override void OnNavigatedTo(NavigatedToEventArgs args)
    {
        base.OnNavigatedTo(args);

        // The null-coalescing assignment creates the controller only on the first navigation;
        // later navigations to this page keep the existing binding context.
        BindingContext ??= new ClosureListPageController(this);
    }
}
