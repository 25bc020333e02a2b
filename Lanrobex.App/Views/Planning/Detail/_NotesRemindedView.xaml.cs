/*
 * Content view that loads its layout when constructed and exposes its binding context as a typed
 * view model.
 */
namespace Lanrobex.App.Views.Planning.Detail;

public partial class _NotesRemindedView : ContentView
{
    /// <summary>
    /// Null when the binding context is unset or holds another type.
    /// </summary>
    public Lanrobex.App.ViewModels.Planning.Detail.NotesRemindedViewModel? ViewModel =>
        BindingContext as Lanrobex.App.ViewModels.Planning.Detail.NotesRemindedViewModel;

    public _NotesRemindedView()
    {
        InitializeComponent();
    }
}
