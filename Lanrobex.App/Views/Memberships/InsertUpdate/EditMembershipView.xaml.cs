/*
 * A MAUI content view that loads its compiled XAML when constructed and exposes its binding
 * context as a typed view model.
 */
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Memberships.InsertUpdate;

[XamlCompilationAttribute(XamlCompilationOptions.Compile)]
public partial class EditMembershipView : ContentView
{
    /// <summary>
    /// Yields null, not an exception, while BindingContext is unset or holds another type.
    /// </summary>
    public Lanrobex.App.ViewModels.Memberships.InsertUpdate.EditMembershipViewModel ViewModel => BindingContext as Lanrobex.App.ViewModels.Memberships.InsertUpdate.EditMembershipViewModel;

    public EditMembershipView()
    {
        InitializeComponent();
    }
}
