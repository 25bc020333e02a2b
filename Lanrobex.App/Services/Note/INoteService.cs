/*
 * Declares the note contract: filtered and reservation-scoped queries, lookup of one note or of
 * the notes in its pack, deletion by a list of ids, and saving one or many notes.
 */
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.Domain.Filters.Client;

namespace Lanrobex.App.Services.Note
{
    public interface INoteService
    {
        Task<List<NoteEntity>> GetAllAsync(NoteFilter filter, int maxResultCount = 0);
        Task<List<NoteEntity>> GetAllReservationNotesAsync(Guid reservationId);
        /// <summary>
        /// Takes the whole reservation entity, unlike GetAllReservationNotesAsync, which takes only
        /// its id.
        /// </summary>
        Task<List<NoteEntity>> GetAllRemindedNotesForReservationAsync(ReservationEntity reservation);
        Task SaveAsync(IEnumerable<NoteEntity> notes);
        Task<NoteEntity> FindAsync(Guid noteId);
        Task<List<NoteEntity>> GetNotesInPackAsync(Guid noteId);
        Task DeleteNotesAsync(List<Guid> noteIdToDelete);
        /// <summary>
        /// SaveAsync accepts one note or a sequence, and SaveLocallyAsync is a separate sequence
        /// form, so callers pick the saving path by method.
        /// </summary>
        Task SaveAsync(NoteEntity note);
        Task SaveLocallyAsync(IEnumerable<NoteEntity> notes);
    }
}
