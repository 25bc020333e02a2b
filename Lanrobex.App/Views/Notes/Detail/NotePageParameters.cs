namespace Lanrobex.App.Views.Notes.Detail;

// What the NotePage opens: an existing note, or a new note on a client or on reservations.

/// <summary>
/// Opens an existing note.
/// </summary>
public class UpdateNoteParameter
{
    public UpdateNoteParameter(Guid noteId)
    {
        NoteId = noteId;
    }

    public Guid NoteId { get; }
}

/// <summary>
/// Adds a note on a client.
/// </summary>
public class InsertNoteOnClientParameter
{
    public InsertNoteOnClientParameter(Guid clientId)
    {
        ClientId = clientId;
    }

    public Guid ClientId { get; }
}

/// <summary>
/// Adds a note on each of the reservations; notes added together on several reservations share a pack id.
/// </summary>
public class InsertNoteOnReservationParameter
{
    public InsertNoteOnReservationParameter(List<Guid> reservationIds)
    {
        ReservationIds = reservationIds;
        // Fixed at construction: one reservation, or an empty list, gets no pack id, and later
        // changes to the list do not update it.
        PackId = reservationIds.Count > 1 ? Guid.NewGuid() : null;
    }

    public List<Guid> ReservationIds { get; }

    public Guid? PackId { get; }
}
