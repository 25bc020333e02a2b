/*
 * Code-behind for a XAML content view whose constructor only builds its declared layout.
 */
using Lanrobex.App.ViewModels.Planning.InsertUpdate;


namespace Lanrobex.App.Views.Planning.InsertUpdate;

public partial class _EditAppointmentNameColorView : ContentView
{
    #region Constructors

    public _EditAppointmentNameColorView()
    {
        // Without this call, the controls declared in XAML are never created.
        this.InitializeComponent();
    }

    #endregion
}
