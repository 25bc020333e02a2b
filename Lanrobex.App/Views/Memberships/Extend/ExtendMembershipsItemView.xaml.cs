using Lanrobex.App.ViewModels.Memberships.Extend;
using Microsoft.Maui.Controls;

namespace Lanrobex.App.Views.Memberships.Extend;

/// <summary>
/// A custom control that displays a membership with a checkbox, name, and membership count.
/// </summary>
[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class ExtendMembershipsItemView : ContentView
{
    /// <summary>
    /// Null whenever BindingContext is unset or holds another type; the as cast never throws.
    /// </summary>
    public ExtendMembershipsItemViewModel? ViewModel => BindingContext as ExtendMembershipsItemViewModel;

    public ExtendMembershipsItemView()
    {
        InitializeComponent();
    }
}
