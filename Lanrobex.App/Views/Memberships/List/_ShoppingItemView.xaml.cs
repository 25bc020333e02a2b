/*
 * Fades an item's background on selection-change messages sent under its view model's token,
 * re-subscribing whenever the binding context changes.
 */
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.Memberships.List;
using CommunityToolkit.Mvvm.Messaging;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Memberships.List;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class _ShoppingItemView : ContentView
{
    public ShoppingItemViewModel ViewModel => BindingContext as ShoppingItemViewModel;
    
    public _ShoppingItemView()
    {
        InitializeComponent();
    }

    protected override void OnBindingContextChanged()
    {
        base.OnBindingContextChanged();

        if (ViewModel == null)
            return;

        // Drops any earlier registration under this token first, because the messenger rejects
        // registering the same recipient, message type and token twice.
        WeakReferenceMessenger.Default.Unregister<SelectionChanged, MessageToken>(this, ViewModel.MessageToken);
        
        WeakReferenceMessenger.Default.Register<SelectionChanged, MessageToken>(this, ViewModel.MessageToken, (sender, message) => 
        {
            // Reads IsSelected when each message arrives, fading to opaque or transparent over 250
            // ms.
            backgroundGrid.FadeTo(ViewModel.IsSelected ? 1 : 0, 250, Easing.SinIn);
        });
    }
}
