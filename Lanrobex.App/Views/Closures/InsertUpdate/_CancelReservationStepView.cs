/*
 * Exposes this view's binding context as its cancel-reservations step view model, typed for direct
 * use.
 */
using Lanrobex.App.ViewModels.Closures.InsertUpdate;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Controls.Xaml;

namespace Lanrobex.App.Views.Closures.InsertUpdate;
public partial class _CancelReservationStepView : ContentView
{
    public CancelReservationsStepViewModel ViewModel
    {
        get
        {
            // Returns null when the context is unset or of another type, so callers should check.
            return BindingContext as CancelReservationsStepViewModel;
        }
    }

}
