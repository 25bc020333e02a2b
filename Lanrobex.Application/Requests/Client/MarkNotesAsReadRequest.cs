/*
 * Holds the ids of notes to mark as read; a null list throws ArgumentNullException, while an empty
 * list is accepted.
 */
using System;
using System.Collections.Generic;

namespace Lanrobex.Application.Requests.Client;

public class MarkNotesAsReadRequest
{
    public MarkNotesAsReadRequest(List<Guid> noteIds)
    {
        NoteIds = noteIds ?? throw new ArgumentNullException(nameof(noteIds));
    }
    
    public List<Guid> NoteIds { get; set; }
}
