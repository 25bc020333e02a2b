/*
 * Wraps one note as a list row: the constructor keeps the note id, date and reminder flag, and
 * builds a formatted text from a private marker, the note text and an optional read or emailed
 * indicator. Tapping the row opens the note page for that id and waits for its result. Any result
 * other than Unchanged calls the handler given by the owner. Toggling IsReminded saves the flag
 * through the note service, shows a snackbar and calls the same handler, so the owner can react to
 * either kind of change.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Notes.Detail;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Microsoft.Maui.Graphics;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Notes.List;

public class NoteItemViewModel : ViewModelBase
{
    /// <summary>
    /// Only the id is kept, not the entity, so both the note page and the reminder update load the
    /// note again by this id.
    /// </summary>
    private readonly Guid NoteId;
    private readonly IconDisplayEnum readIndicatorDisplay;
    /// <summary>
    /// Supplied by the owner and may be null; both places that call it fall back to a completed
    /// task in that case.
    /// </summary>
    private readonly Func<Guid, Task> OnNoteChangedHandler;

    #region IsReminded

    private bool isReminded;
    public bool IsReminded
    {
        get => isReminded;
        set
        {
            // SetProperty returns true only when the value really differs, so assigning the
            // current value starts no save.
            if (SetProperty(ref isReminded, value))
            {
                UpdateNoteAsync();
            }
        }
    }
    #endregion IsReminded

    public FormattedString TextWithVisibility { get; set; }

    public DateTime Date { get; set; }

    public ICommand NoteClickedCommand =>
        new AsyncRelayCommand(async () =>
        {
            try
            {
                NotePage page = new(new UpdateNoteParameter(NoteId));
                // The await completes only when the note page hands back its result, so the
                // handler below runs after the user has left that page.
                ContentActionExEnum result = await NavigationService.PushWithResultAsync<ContentActionExEnum>(page, true);

                if (result != ContentActionExEnum.Unchanged)
                {
                    // The ?? turns a null handler into a completed task, so the await never
                    // receives null.
                    await (OnNoteChangedHandler?.Invoke(NoteId) ?? Task.CompletedTask);
                }

            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

    public NoteItemViewModel(NoteEntity note, IconDisplayEnum readIndicatorDisplay, Func<Guid, Task> onNoteChangedHandler)
    {
        if (note == null) throw new ArgumentNullException(nameof(note));

        NoteId = note.Id;
        this.readIndicatorDisplay = readIndicatorDisplay;
        TextWithVisibility = BuildTextWithVisibility(note, readIndicatorDisplay);
        Date = note.Date;
        // Assigns the backing field rather than the property, so building the row does not start a
        // save through the setter.
        isReminded = note.IsReminded;
        OnNoteChangedHandler = onNoteChangedHandler;
    }

    /// <summary>
    /// Example: a note with IsVisibleByClient false and text "Call back" gives the spans "[" +
    /// private label + "]", " ", "Call back", followed by the indicator spans if the note was read
    /// or emailed.
    /// </summary>
    private static FormattedString BuildTextWithVisibility(NoteEntity note, IconDisplayEnum readIndicatorDisplay)
    {
        FormattedString formattedText = new();

        if (!note.IsVisibleByClient)
        {
            formattedText.Spans.Add(new Span { Text = "[" + Resources_Strings.Generic_Private_F + "]" });
            formattedText.Spans.Add(new Span { Text = " " });
        }

        formattedText.Spans.Add(new Span { Text = note.Text });

        // The indicator is added only when the note was read by the client or sent by email;
        // otherwise the text stands alone.
        if (note.IsReadByClient || note.NotifyClientByEmail)
        {
            foreach (Span iconSpan in GetIconSpans(note, readIndicatorDisplay))
            {
                formattedText.Spans.Add(iconSpan);
            }
        }

        return formattedText;
    }

    /// <summary>
    /// Returns a separator span, then an icon span, plus a label span in the description mode;
    /// color and size come from the app resources.
    /// </summary>
    private static List<Span> GetIconSpans(NoteEntity note, IconDisplayEnum readIndicatorDisplay)
    {
        Color color = App.CurrentApp.GetColorFromRessource("TextColorSub");
        double fontSize = App.CurrentApp.GetFontSizeFromRessource("LittleSize");
        // Font size used for the double line break in the description mode, so the gap above the
        // indicator stays small.
        double lineHeight = 5;

        switch (readIndicatorDisplay)
        {
            // Inline mode: a space, then a check mark in FA-S if the client read the note,
            // otherwise an envelope in FA-R, on the same line as the text.
            case IconDisplayEnum.IconOnly:
            {
                if (note.IsReadByClient)
                {
                     return new() {
                            new Span { Text = " ", TextColor = color, FontSize = fontSize },
                            new Span { Text = "✓", FontFamily = "FA-S", TextColor = color, FontSize = fontSize }
                    };
                }
                else if (!note.IsReadByClient)
                {
                    return new() { 
                            new Span { Text = " ", TextColor = color, FontSize = fontSize },
                            new Span { Text = "✉", FontFamily = "FA-R", TextColor = color, FontSize = fontSize }
                    };
                }

                break;
            }
            // Description mode: two line breaks at the small size put the icon and its label on
            // their own line below the text.
            case IconDisplayEnum.IconAndDescription:
            {
                if (note.IsReadByClient)
                {
                     return new() { 
                        new Span { Text = Environment.NewLine + Environment.NewLine, TextColor = color, FontSize = lineHeight },
                        new Span { Text = "✓", FontFamily = "FA-S", TextColor = color, FontSize = fontSize },
                        new Span { Text = " " + Resources_Strings.NoteItem_ReadByClient, TextColor = color, FontSize = fontSize }
                    };
                }
                else if (!note.IsReadByClient)
                {
                    return new() { 
                        new Span { Text = Environment.NewLine + Environment.NewLine, TextColor = color, FontSize = lineHeight },
                        new Span { Text = "✉", FontFamily = "FA-R", TextColor = color, FontSize = fontSize },
                        new Span { Text = " " + Resources_Strings.NoteItem_EmailedToClient , TextColor = color, FontSize = fontSize }
                    };
                }

                break;
            }
        }

        // Reached for any display value that neither case handles.
        throw new NotImplementedException($"Unxpected readIndicatorDisplay '{readIndicatorDisplay}'");
    }


    private async Task UpdateNoteAsync()
    {
        // Captured before any await, so the rollback below restores the opposite of what was
        // requested.
        bool requested = IsReminded;
        bool saved = false;
        IsBusy = true;

        try
        {
            DatabaseEntities.Client.NoteEntity note = await NoteService.FindAsync(NoteId);

            note.HasPendingUpdate = true;
            note.IsReminded = IsReminded;

            await NoteService.SaveAsync(note);
            // Set right after the save, so a failure in the snackbar or the handler does not roll
            // back a value that is already stored.
            saved = true;

            DialogService.ShowSnackBar(note.IsReminded ? Resources_Strings.Appointment_Notes_RemindedNote_ActivateMessage : Resources_Strings.Appointment_Notes_RemindedNote_DesactivateMessage);
            await (OnNoteChangedHandler?.Invoke(NoteId) ?? Task.CompletedTask);
        }
        catch (Exception ex)
        {
            if (!saved)
            {
                // Goes through the backing field so the setter does not start another save;
                // SetProperty still raises the change notification.
                SetProperty(ref isReminded, !requested);
            }
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            // Runs on every path, so the busy state is cleared after failures too.
            IsBusy = false;
        }
    }
}
