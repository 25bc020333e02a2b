/*
 * Backs a note detail page that either edits one stored note or creates new notes, for a single
 * client or for a set of reservations. InitializeAsync keeps a three-way parameter and fills the
 * bound flags and text, either from the stored note or from fixed insert defaults. SaveCommand
 * validates the text, builds the entity list for the current case, copies the bound values onto
 * each entity, saves them through NoteService, records the affected ids and action in
 * ResultNoteIds and Result, then pops the page. DeleteCommand acts only in the edit case. When a
 * note's pack holds more than one note, both commands ask whether to act on that note alone or on
 * the whole pack. InitializeAsync must run before either command, since both branch on the stored
 * parameter.
 */
using CommunityToolkit.Mvvm.Input;
using System.ComponentModel.DataAnnotations;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.App.Views.Notes.Detail;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using Microsoft.Maui.Controls;
using OneOf;

namespace Lanrobex.App.ViewModels.Notes.Detail;

public class NoteViewModel : ViewModelBase
{
    #region Private Properties

    /// <summary>
    /// Case selector read by both commands: T0 edits an existing note, T1 inserts on a client, T2
    /// inserts on reservations. It is assigned only in InitializeAsync.
    /// </summary>
    private OneOf<UpdateNoteParameter, InsertNoteOnClientParameter, InsertNoteOnReservationParameter> parameter;

    #endregion Private Properties
    #region Binding Properties

    private bool isInsert;
    public bool IsInsert
    {
        get => isInsert;
        set => SetProperty(ref isInsert, value);
    }

    private bool existsOnServer;
    public bool ExistsOnServer
    {
        get => existsOnServer;
        set => SetProperty(ref existsOnServer, value);
    }

    #region Text
    private ValidatableString text = new ValidatableString(true);
    public ValidatableString Text
    {
        get => text;
        set => SetProperty(ref text, value);
    }
    #endregion Text

    private bool isReminded;
    public bool IsReminded
    {
        get => isReminded;
        set => SetProperty(ref isReminded, value);
    }

    private bool isReadByClient;
    public bool IsReadByClient
    {
        get => isReadByClient;
        set => SetProperty(ref isReadByClient, value);
    }

    private bool isVisibleByClient;
    public bool IsVisibleByClient
    {
        get => isVisibleByClient;
        set
        {
            // Turning visibility off also clears the email flag, so a note hidden from the client
            // is not left marked for an email.
            SetProperty(ref isVisibleByClient, value);
            if (!value && NotifyClientByEmail)
                NotifyClientByEmail = false;
        }
    }

    private bool notifyClientByEmail;
    public bool NotifyClientByEmail
    {
        get => notifyClientByEmail;
        set => SetProperty(ref notifyClientByEmail, value);
    }

    /// <summary>
    /// Set in InitializeAsync only; it is true when the stored note has the email flag and is no
    /// longer a pending insert.
    /// </summary>
    private bool clientAlreadyNotifiedByEmail;
    public bool ClientAlreadyNotifiedByEmail
    {
        get => clientAlreadyNotifiedByEmail;
        set => SetProperty(ref clientAlreadyNotifiedByEmail, value);
    }

    private bool showActions;
    public bool ShowActions
    {
        get => showActions;
        set => SetProperty(ref showActions, value);
    }

    /// <summary>
    /// Each read of this property builds a new AsyncRelayCommand around the same body.
    /// </summary>
    public ICommand SaveCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;

        try
        {
            // On invalid input a snackbar is shown and nothing is saved; the finally block still
            // clears IsBusy.
            if (!ValidateAll())
            {
                DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
                return;
            }

            // Every branch yields a list of entities. The update branch yields an empty list when
            // the user dismisses the pack dialog.
            var noteEntities = await parameter.Match(
                
                updateParameter => from_update(updateParameter),

                async insertOnClientParameter =>
                {
                    // The saved account's id becomes UserIdReplyTo on the new note.
                    var account = await AccountService.GetSavedAccountEntityAsync();

                    return new()
                    {
                        new NoteEntity
                        {
                            Id = Guid.NewGuid(),
                            ClientId = insertOnClientParameter.ClientId,
                            Date = DateTime.Now, //always today
                            UserIdReplyTo = account.Id,
                            PackId = null,
                            ReservationId = null,
                            IsReadByClient = false, //always reset
                            IsEnabled = true, //always reset
                            IsDeleted = false, //always reset
                            HasPendingUpdate = false, //always reset
                            HasPendingInsert = true //always reset
                        },
                    };
                },

                async insertOnReservationParameter =>
                {
                    var account = await AccountService.GetSavedAccountEntityAsync();

                    // One note is built per returned reservation. For example, if three
                    // reservations come back, three notes are built, each with its own id and the
                    // reservation's client, all sharing the parameter's PackId.
                    var reservations = await ReservationService.FindAllReservationsAsync(insertOnReservationParameter.ReservationIds);

                    return reservations.Select(
                        reservation => new NoteEntity
                        {
                            Id = Guid.NewGuid(),
                            ClientId = reservation.ClientId,
                            Date = DateTime.Now, //always today
                            UserIdReplyTo = account.Id,
                            PackId = insertOnReservationParameter.PackId,
                            ReservationId = reservation.Id,
                            IsReadByClient = false, //always reset
                            IsEnabled = true, //always reset
                            IsDeleted = false, //always reset
                            HasPendingUpdate = false, //always reset
                            HasPendingInsert = true //always reset
                        })
                    .ToList();
                });

            // Update path: loads the notes the user chose to edit and flags each as a pending
            // update before the bound values are copied on.
            async Task<List<NoteEntity>> from_update(UpdateNoteParameter updateParameter)
            {
                var notes = await AskForNotesToUpdateAsync(updateParameter.NoteId);

                notes.ForEach(note => note.HasPendingUpdate = true);

                return notes;
            }

            // An empty list stops here: nothing is saved, Result keeps its value and the page
            // stays open.
            if (!noteEntities.Any()) return;

            // The bound values overwrite every entity, so in a pack update the edited text and
            // flags reach each chosen note.
            foreach (var noteEntity in noteEntities)
            {
                noteEntity.IsReminded = IsReminded;
                noteEntity.IsVisibleByClient = IsVisibleByClient;
                noteEntity.NotifyClientByEmail = NotifyClientByEmail;
                noteEntity.Text = Text.Value;
            }

            await NoteService.SaveAsync(noteEntities);

            // Results are set only after a successful save and before the pop, so the caller can
            // read them once navigation returns.
            ResultNoteIds = noteEntities.Select(noteEntity => noteEntity.Id).ToList();
            Result = IsInsert ? ContentActionExEnum.Inserted : ContentActionExEnum.Updated;

            await NavigationService.PopAsync();
        }
        catch (Exception ex)
        {
            // If the failure happens before the results are assigned, they keep their previous
            // values and the page stays open.
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });

    public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
    {
        IsBusy = true;

        try
        {
            // Insert cases have nothing stored to delete, so the command ends at once.
            if (!parameter.IsT0) return;
            var updateParameter = parameter.AsT0;

            // Empty when the user cancels a dialog; the command then stops without deleting.
            var noteIdsToDelete = await AskNoteIdsToDeleteAsync(updateParameter.NoteId);

            if (!noteIdsToDelete.Any()) return;

            await NoteService.DeleteNotesAsync(noteIdsToDelete);

            ResultNoteIds = noteIdsToDelete;
            Result = ContentActionExEnum.Deleted;

            await NavigationService.PopAsync();
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            IsBusy = false;
        }
    });

    #endregion Binding Properties
    #region Results

    /// <summary>
    /// Modifica: nota modificata + altre in pack
    /// Inserisci: nuove note
    /// Elimina: nota eliminata + altre in pack
    /// </summary>
    public List<Guid> ResultNoteIds { get; private set; } = new();

    /// <summary>
    /// Stays Unchanged when the user cancels or no save or delete completes.
    /// </summary>
    public ContentActionExEnum Result { get; private set; } = ContentActionExEnum.Unchanged;

    #endregion Results
    #region Constructors

    public NoteViewModel()
    {
        // The context is rebuilt from the current text on each validation, so the DataAnnotation
        // attributes on NoteDto.Text check the live value under the localized display name.
        Func<ValidationContext> getValidationContext = () => new ValidationContext(new NoteDto { Text = text.Value })
        {
            MemberName = nameof(NoteDto.Text),
            DisplayName = Resources_Strings.Note_Text
        };
        Text.Validations.Add(new DataAnnotationValidationRule<string>(getValidationContext));
    }

    #endregion Constructors

    public async Task InitializeAsync(OneOf<UpdateNoteParameter, InsertNoteOnClientParameter, InsertNoteOnReservationParameter> parameter)
    {
        IsBusy = true;

        try
        {
            this.parameter = parameter;

            // Either insert case counts as an insert; SaveCommand uses this to report Inserted
            // rather than Updated.
            IsInsert = parameter.IsT1 || parameter.IsT2;

            await parameter.Match(

                async updateParameter =>
                {
                    var note = await NoteService.FindAsync(updateParameter.NoteId);
                    // A missing note throws into the catch below, leaving the bound fields at
                    // their previous values.
                    if (note is null)
                        throw new ApplicationDataException($"No note found with id = '{updateParameter.NoteId:D}'");

                    IsReminded = note.IsReminded;
                    // Visibility is set before the email flag because a false visibility clears
                    // that flag; setting the email flag afterwards lets the stored value win.
                    IsVisibleByClient = note.IsVisibleByClient;
                    IsReadByClient = note.IsReadByClient;
                    NotifyClientByEmail = note.NotifyClientByEmail;
                    // Example: flag set and already synced gives true; flag set but still a
                    // pending insert gives false.
                    ClientAlreadyNotifiedByEmail = note.NotifyClientByEmail && !note.HasPendingInsert;
                    ExistsOnServer = !note.HasPendingInsert;

                    Text.Value = note.Text;

                    // Actions are shown only when editing an existing note.
                    ShowActions = true;
                },

                async insertOnClientParameter =>
                {
                    // New notes start reminded, visible, unread, with email on and empty text.
                    IsReminded = true;
                    IsVisibleByClient = true;
                    IsReadByClient = false;
                    NotifyClientByEmail = true;
                    ClientAlreadyNotifiedByEmail = false;
                    ExistsOnServer = false;

                    Text.Value = string.Empty;

                    ShowActions = false;

                    // Keeps the lambda awaitable so all three branches return a Task to Match.
                    await Task.CompletedTask;
                },

                async insertOnReservationParameter =>
                {
                    IsReminded = true;
                    IsVisibleByClient = true;
                    IsReadByClient = false;
                    NotifyClientByEmail = true;
                    ClientAlreadyNotifiedByEmail = false;
                    ExistsOnServer = false;

                    Text.Value = string.Empty;

                    ShowActions = false;

                    await Task.CompletedTask;
                });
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

    public bool ValidateAll()
    {
        // Text is the only validated field, so this is the whole form check.
        return Text.Validate();
    }

    /// <summary>
    /// A note outside any pack is returned alone without a dialog. For a pack, the count passed to
    /// the message is the number of other notes: a pack of four reports three.
    /// </summary>
    private async Task<List<NoteEntity>> AskForNotesToUpdateAsync(Guid noteId)
    {
        var note = await NoteService.FindAsync(noteId);

        if (note.PackId is null) return new() { note };

        var notesInPack = await NoteService.GetNotesInPackAsync(noteId);

        // A pack of zero or one note is returned as is, with no dialog.
        if (notesInPack.Count <= 1) return notesInPack;

        var updateToAll = (SingleMultipleEnum?)await DialogService.ShowModalMultipleButtonsAsync(
            Resources_Strings.Notes_ChooseUpdateSingleMultipleTitle,
            string.Format(Resources_Strings.Notes_ChooseUpdateSingleMultipleMessageFormat, notesInPack.Count - 1),
            new List<PopupButtonViewModel>()
            {
                new(Resources_Strings.Notes_ChooseUpdateSingleMultipleMessage_UpdateMultiple,
                    SingleMultipleEnum.Multiple, ButtonStyleEnum.Normal),
                new(Resources_Strings.Notes_ChooseUpdateSingleMultipleMessage_UpdateSingle,
                    SingleMultipleEnum.Single, ButtonStyleEnum.Secondary)
            },
            ResourceHelper.GetImageSource("link_x200.png"),
            true);

        // A dismissed dialog yields an empty list, which makes SaveCommand stop without saving.
        if (updateToAll is null) return new();

        // Single keeps only the edited note; Multiple updates every note in the pack. Any other
        // value throws.
        return updateToAll switch
        {
            SingleMultipleEnum.Single => new() { note },
            SingleMultipleEnum.Multiple => notesInPack,
            _ => throw new NotImplementedException($"Unexpected SingleMultipleEnum '{updateToAll}'")
        };
    }

    private async Task<List<Guid>> AskNoteIdsToDeleteAsync(Guid noteId)
    {
        // Unlike the update path, the pack is looked up without first checking the note's PackId.
        var notesInPack = await NoteService.GetNotesInPackAsync(noteId);

        SingleMultipleEnum? deleteEnum = null;

        // POSSO ELIMINARE SINGOLA O TUTTO IL PACK
        if (notesInPack.Count > 1)
            deleteEnum = (SingleMultipleEnum?)await DialogService.ShowModalMultipleButtonsAsync(
                            Resources_Strings.Notes_ChooseDeleteSingleMultipleTitle,
                            string.Format(Resources_Strings.Notes_ChooseDeleteSingleMultipleMessageFormat, notesInPack.Count - 1),
                            new List<PopupButtonViewModel>()
                            {
                                new(Resources_Strings.Notes_ChooseDeleteSingleMultipleMessage_DeleteMultiple,
                                    SingleMultipleEnum.Multiple, ButtonStyleEnum.Secondary),
                                new(Resources_Strings.Notes_ChooseDeleteSingleMultipleMessage_DeleteSingle,
                                    SingleMultipleEnum.Single, ButtonStyleEnum.Normal)
                            },
                            ResourceHelper.GetImageSource("delete.png"),
                            true);

        // POSSO SOLO ELIMINARE LA SINGOLA
        else
        {
            var confirmDelete = await DialogService.ShowModalOkCancelAsync(
                        Resources_Strings.Notes_ConfirmDeleteTitle,
                        Resources_Strings.Notes_ConfirmDeleteMessage,
                        null,
                        null,
                        Resources_Strings.Generic_Delete, Resources_Strings.Generic_Cancel,
                        ResourceHelper.GetImageSource("delete.png")) as OKCancelEnum?;

            // Only OK gives a single delete; any other answer leaves deleteEnum null.
            if (confirmDelete == OKCancelEnum.OK)
                deleteEnum = SingleMultipleEnum.Single;
        }

        // Null means the user cancelled, so no ids are returned.
        if (deleteEnum is null) return new();

        // Single deletes only the given id; Multiple deletes every id returned for the pack.
        return deleteEnum switch
        {
            SingleMultipleEnum.Single => new() { noteId },
            SingleMultipleEnum.Multiple => notesInPack.Select(note => note.Id).ToList(),
            _ => throw new NotImplementedException($"Unexpected DeleteSingleMultipleEnum '{deleteEnum}'")
        };
    }
}
