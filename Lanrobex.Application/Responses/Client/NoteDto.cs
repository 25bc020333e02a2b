/*
 * Note on a client, optionally tied to a reservation, a reply-to user and a pack, with flags for
 * reminder, visibility to the client, read by the client and email notification.
 */
using Lanrobex.Application.Resources;
using System;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.Client
{
    public class NoteDto : BaseDto
    {
        public Guid Id { get; set; }
        public Guid ClientId { get; set; }
        public Guid? ReservationId { get; set; }
        public Guid? UserIdReplyTo { get; set; }
        public Guid? PackId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// The label and the error message come from resource classes. Required with its defaults
        /// rejects null, empty and whitespace-only text when the DTO is validated.
        /// </summary>
        [Display(Name = "FieldLabel_Notes_Text", ResourceType = typeof(Resources_Strings))]
        [Required(ErrorMessageResourceName = "RequiredAttribute_ValidationError", ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
        public string Text { get; set; }
        public bool IsReminded { get; set; }
        public bool IsVisibleByClient { get; set; }
        public bool IsReadByClient { get; set; }
        public bool NotifyClientByEmail { get; set; }
        public NoteDto() { }
    }
}
