/*
 * Reads and writes notes through a new NoteDao on each call, by id, by filter, by reservation, by
 * reminder and by pack. Saving passes two delegates to SyncService.ExecuteAndPushOfflineFeature.
 * One stores the notes as given, and the other stores them after ClearPendingChanges. Which
 * delegate runs is decided by that sync method. SaveLocallyAsync writes straight to the DAO and
 * does not involve sync.
 */
using Lanrobex.App.Database.Client;
using Lanrobex.App.Database.Reservation;
using Lanrobex.App.DatabaseEntities.Client;
using Lanrobex.App.DatabaseEntities.Reservation;
using Lanrobex.App.Extensions;
using Lanrobex.App.Services.Sync;
using Lanrobex.App.TinyIoC;
using Lanrobex.Domain.Filters.Client;

namespace Lanrobex.App.Services.Note;

public class NoteService : INoteService
{
    /// <summary>
    /// The sync service is resolved from the container on every access, not cached.
    /// </summary>
    public ISyncService SyncService => IoC.Resolve<ISyncService>();

    public async Task DeleteNotesAsync(List<Guid> noteIdToDelete)
    {
        await new NoteDao().DeleteAllAsync(noteIdToDelete, true);
    }

    public async Task<NoteEntity> FindAsync(Guid noteId)
    {
        return await new NoteDao().FindAsync(noteId);
    }

    /// <summary>
    /// maxResultCount is forwarded unchanged, including the default 0.
    /// </summary>
    public async Task<List<NoteEntity>> GetAllAsync(NoteFilter filter, int maxResultCount = 0)
    {
        return await new NoteDao().GetAllAsync(filter, maxResultCount: maxResultCount);
    }

    public Task<List<NoteEntity>> GetAllReservationNotesAsync(Guid reservationId)
    {
        return new NoteDao().GetAllAsync(
            new NoteFilter()
            {
                IncludeDeleted = false,
                ReservationId = reservationId,
            });
    }

    public async Task<List<NoteEntity>> GetAllRemindedNotesForReservationAsync(ReservationEntity reservation)
    {
        // Throws early, before any DAO call, when no reservation is given.
        if (reservation == null)
            throw new ArgumentNullException(nameof(reservation));

        // The regular appointment's StartDate becomes the upper date bound in the filter below.
        var regularAppointment = await new RegularAppointmentDao().FindAsync(reservation.RegularAppointmentId);

        // Matches reminded, non-deleted notes for the reservation's client as a whole, not only
        // notes on this reservation.
        var notes = await new NoteDao().GetAllAsync(
            new NoteFilter()
            {
                ClientId = reservation.ClientId,
                IncludeDeleted = false,
                IsReminded = true,
                MaxRegularAppointmentDateIfAny = regularAppointment.StartDate,
            });
        return notes;
    }

    public async Task<List<NoteEntity>> GetNotesInPackAsync(Guid noteId)
    {
        var dao = new NoteDao();
        var note = await dao.FindAsync(noteId);
        // A note with no PackId is returned alone in a one-element list, with no second query.
        if (!note.PackId.HasValue)
        {
            return new List<NoteEntity>() { note };
        }
        // Otherwise every non-deleted note sharing that PackId is fetched.
        var notes = await dao.GetAllAsync(new NoteFilter()
        {
            IncludeDeleted = false,
            PackId = note.PackId.Value
        });
        return notes;
    }

    public async Task SaveAsync(IEnumerable<NoteEntity> notes)
    {
        await SyncService.ExecuteAndPushOfflineFeature(
            async () =>
            {
                await SaveLocallyAsync(notes);
            },
            async () =>
            {
                await SaveLocallyAsync(notes.ClearPendingChanges());
            }
        );
    }

    public async Task SaveAsync(NoteEntity note)
    {
        // Wraps the single note so it follows the same sync path as a batch.
        await SaveAsync(new List<NoteEntity> { note });
    }

    public async Task SaveLocallyAsync(IEnumerable<NoteEntity> notes)
    {
        await new NoteDao().InsertOrReplaceAllAsync(notes);
    }
}
