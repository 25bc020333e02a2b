/*
 * Loads one client's notes as row view models for a popup list. InitializeAsync stores the client
 * id and builds the rows. Each row gets a callback that reloads the whole list and marks Result as
 * Changed, so whoever opened the popup can tell that a note was edited. BuildNoteItemsAsync is
 * static and resolves its services from the container, so it can build rows for any client,
 * display mode and result limit.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Services.Navigation;
using Lanrobex.App.Services.Note;
using Lanrobex.App.TinyIoC;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Client;
using CommunityToolkit.Mvvm.Input;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Notes.List;

public class NoteListViewModel : ViewModelBase
{
    private Guid ClientId { get; set; }

    /// <summary>
    /// Starts as Unchanged and is set to Changed by the row callback; nothing here sets it back.
    /// </summary>
    public ChangedEnum Result { get; set; } = ChangedEnum.Unchanged;

    #region Notes

    private ObservableCollection<NoteItemViewModel> notes = new();
    public ObservableCollection<NoteItemViewModel> Notes
    {
        get => notes;
        set => SetProperty(ref notes, value);
    }

    #endregion Notes

    public ICommand CloseCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                await NavigationService.PopPopupAsync(true);
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

    public async Task InitializeAsync(Guid clientId)
    {
        IsBusy = true;

        try
        {
            ClientId = clientId;
            await InitializeNotesAsync();
        }
        finally
        {
            IsBusy = false;
            // Set in finally, so the view model counts as initialized even when loading failed.
            IsInitialized = true;
        }
    }

    private async Task InitializeNotesAsync()
    {
        IsBusy = true;

        try
        {
            List<NoteItemViewModel> notes = await BuildNoteItemsAsync(ClientId, IconDisplayEnum.IconAndDescription, onNoteChanged: async (noteId) => {
                // Reloads the list before marking the result, so the rows are rebuilt from the
                // saved data.
                await InitializeNotesAsync();
                Result = ChangedEnum.Changed;
            });

            // A new collection is assigned, so Notes raises one property change instead of one
            // event per item.
            Notes = new ObservableCollection<NoteItemViewModel>(notes);
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// maxResultCount is passed to the service unchanged; zero is what it receives when the caller
    /// gives no limit.
    /// </summary>
    public static async Task<List<NoteItemViewModel>> BuildNoteItemsAsync(Guid clientId, IconDisplayEnum readIndicatorDisplay, Func<Guid, Task> onNoteChanged, int maxResultCount = 0)
    {
        INoteService noteService = IoC.Resolve<INoteService>();
        INavigationService navigationService = IoC.Resolve<INavigationService>();

        NoteFilter filter = new()
        {
            IncludeDeleted = false,
            ClientId = clientId
        };

        IEnumerable<NoteEntity> lstNote = await noteService.GetAllAsync(filter, maxResultCount);
        // Each row gets its own wrapper, which forwards to onNoteChanged only when that delegate
        // is not null.
        return lstNote.Select((noteEntity) => new NoteItemViewModel(noteEntity, readIndicatorDisplay, onNoteChangedHandler: async (noteId) =>
        {
            if (onNoteChanged != null)
            {
                await onNoteChanged(noteId);
            }
        })).ToList();
    }
}
