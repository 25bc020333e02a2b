/*
 * Local database row for a note tied to a client and optionally to a reservation, a pack or a user
 * replied to. It carries visibility, read and email-notification flags, and it converts in both
 * directions with NoteDto.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Client;

namespace Lanrobex.App.DatabaseEntities.Client
{    
    public class NoteEntity : BaseEntity
    {
        public Guid ClientId { get; set; }
        public Guid? ReservationId { get; set; }
        public Guid? UserIdReplyTo { get; set; }
        public Guid? PackId { get; set; }

        public DateTime Date { get; set; }
        public string? Text { get; set; }
        public bool IsReminded { get; set; }
        public bool IsVisibleByClient { get; set; }
        public bool IsReadByClient { get; set; }
        public bool NotifyClientByEmail { get; set; }

        /// <summary>
        /// Copies every note field and inherited field from the DTO and clears both pending flags,
        /// so a freshly converted note is not marked for sync. A null DTO returns null.
        /// </summary>
        public static NoteEntity ConvertToEntity(NoteDto dto)
        {
            if (dto == null) return null;

            return new NoteEntity
            {
                ClientId = dto.ClientId,
                ReservationId = dto.ReservationId,
                Date = dto.Date,
                IsVisibleByClient = dto.IsVisibleByClient,
                IsReadByClient = dto.IsReadByClient,
                NotifyClientByEmail = dto.NotifyClientByEmail,
                PackId = dto.PackId,
                Text = dto.Text,
                UserIdReplyTo = dto.UserIdReplyTo,
                IsDeleted = dto.IsDeleted,
                IsEnabled = dto.IsEnabled,
                IsReminded = dto.IsReminded,
                Id = dto.Id,
                CreationDate = dto.CreationDate,
                HasPendingInsert = false,
                HasPendingUpdate = false
            };
        }

        /// <summary>
        /// Mirrors ConvertToEntity with the same field set, except that HasPendingInsert and
        /// HasPendingUpdate are not copied. A null entity gives null. An entity to DTO to entity
        /// round trip therefore keeps every field but comes back with both pending flags false.
        /// </summary>
        public static NoteDto ConvertToDto(NoteEntity entity)
        {
            if (entity == null) return null;

            return new NoteDto
            {
                ClientId = entity.ClientId,
                ReservationId = entity.ReservationId,
                Date = entity.Date,
                IsVisibleByClient = entity.IsVisibleByClient,
                IsReadByClient = entity.IsReadByClient,
                NotifyClientByEmail = entity.NotifyClientByEmail,
                PackId = entity.PackId,
                Text = entity.Text,
                UserIdReplyTo = entity.UserIdReplyTo,
                IsDeleted = entity.IsDeleted,
                IsEnabled = entity.IsEnabled,
                IsReminded = entity.IsReminded,
                Id = entity.Id,
                CreationDate = entity.CreationDate
            };
        }
    }
}
