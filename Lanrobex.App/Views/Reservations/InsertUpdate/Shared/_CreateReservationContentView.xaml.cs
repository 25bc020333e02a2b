/*
 * Code-behind for a XAML content view that loads its markup and exposes its binding context as a
 * typed view model.
 */
using Lanrobex.App.ViewModels.Reservations.InsertUpdate.Shared;

namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

public partial class _CreateReservationContentView
{
    public _CreateReservationContentView()
    {
        InitializeComponent();
    }
    
    /// <summary>
    /// Yields null, not an exception, while BindingContext is unset or of another type.
    /// </summary>
    public CreateReservationContentViewModel ViewModel => this.BindingContext as CreateReservationContentViewModel;
}
