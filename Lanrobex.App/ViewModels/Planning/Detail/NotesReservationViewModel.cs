/*
 * Builds an observable collection of icon-only NoteItemViewModel items from the given note
 * entities, passing each the shared Guid-taking change callback; null input throws
 * ArgumentNullException.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Notes.List;
using Lanrobex.Domain.Enum;
using System.Collections.ObjectModel;

namespace Lanrobex.App.ViewModels.Planning.Detail;

public class NotesReservationViewModel : ViewModelBase
{
    public ObservableCollection<NoteItemViewModel> Notes { get; }

    public NotesReservationViewModel(IEnumerable<NoteEntity> notes, Func<Guid, Task> onNoteChangedHandler)
    {
        if (notes is null) throw new ArgumentNullException(nameof(notes));

        // The sequence is copied once at construction, so an empty input yields an empty
        // collection and items added to the source afterwards are not picked up.
        Notes = new ObservableCollection<NoteItemViewModel>(notes.Select(note => new NoteItemViewModel(note, IconDisplayEnum.IconOnly, onNoteChangedHandler)));
    }
}
