/*
 * Code-behind for a compiled XAML page typed as an awaitable page with a ContentActionEnum result,
 * with a helper that builds templates for membership history items.
 */
using Lanrobex.App.ViewModels;
using Lanrobex.App.ViewModels.Memberships.Detail;
using Lanrobex.App.Views.Memberships.List;
using Lanrobex.App.Views.Shared;
using Lanrobex.Domain.Enum;

using CommunityToolkit.Maui;

using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Shapes;
using Microsoft.Maui.Controls.Xaml;

using Mopups.PreBaked.Interfaces.Pages;


namespace Lanrobex.App.Views.Memberships.Detail;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class MembershipDetailPage : ContentPage, IAwaitablePage<ContentActionEnum>
{
    public MembershipDetailPage()
    {
        // Loads the compiled XAML, so named elements are set only after this call.
        InitializeComponent();
    }

    private static DataTemplate CreateMembershipHistoryItemTemplate()
    {
        return new DataTemplate(() =>
        {
            var itemView = new _MembershipHistoryItemView();
            // Binding to "." gives each view the whole item, not one of its properties, as its
            // context.
            itemView.SetBinding(BindableObject.BindingContextProperty, new Binding("."));
            return itemView;
        });
    }
}
