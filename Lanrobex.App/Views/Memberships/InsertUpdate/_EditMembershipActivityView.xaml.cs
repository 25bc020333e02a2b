/*
 * Content view that loads its markup on construction and exposes its binding context, typed as the
 * edit view model.
 */
using Lanrobex.App.Extensions;
using Lanrobex.App.ViewModels.Memberships.InsertUpdate;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;

namespace Lanrobex.App.Views.Memberships.InsertUpdate;

public partial class _EditMembershipActivityView : ContentView
{
    public EditMembershipActivityViewModel? ViewModel
    {
        // Yields null when nothing is bound or the context has another type, because the as cast
        // does not throw.
        get => BindingContext as EditMembershipActivityViewModel;
    }

    public _EditMembershipActivityView()
    {
        InitializeComponent();
    }
}
