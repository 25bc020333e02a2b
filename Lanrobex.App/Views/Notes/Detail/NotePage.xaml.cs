/*
 * Displays a note page that hands its update-or-insert parameter to the view model and reports the
 * view model's result to callers awaiting the page.
 */
using Lanrobex.App.Extensions;
using OneOf;

namespace Lanrobex.App.Views.Notes.Detail;

public partial class NotePage : ContentPage, Shared.IAwaitablePage<Domain.Enum.ContentActionExEnum>
{
    public Domain.Enum.ContentActionExEnum Result => ViewModel.Result;
    public Page AwaitablePage => this;

    /// <summary>
    /// Null unless BindingContext is a NoteViewModel.
    /// </summary>
    public ViewModels.Notes.Detail.NoteViewModel ViewModel => base.BindingContext as ViewModels.Notes.Detail.NoteViewModel;

    public NotePage(OneOf<UpdateNoteParameter, InsertNoteOnClientParameter, InsertNoteOnReservationParameter> parameter)
    {
        InitializeComponent();

        this.ExecuteWithTrackingOnEachAppearance(
            execute: () => ViewModel.InitializeAsync(parameter)
        );
    }
}
