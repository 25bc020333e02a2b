/*
 * View model of a note that gives the reply-to as a phone string instead of a user id. The
 * parameterless constructor passes true to the base, so a default instance is enabled. The full
 * constructor forwards isEnabled, and Text has no validation attributes here.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.Client
{
    public class NoteVm : BaseVm
    {
        public NoteVm() : base(true) { }

        public NoteVm(bool isEnabled, Guid id, Guid clientId, string phoneReplyTo, DateTime date, string text, bool isReadByClient) : base(isEnabled)
        {
            Id = id;
            ClientId = clientId;
            PhoneReplyTo = phoneReplyTo;
            Date = date;
            Text = text;
            IsReadByClient = isReadByClient;
        }

        public Guid Id { get; set; }
        public Guid ClientId { get; set; }
        public string PhoneReplyTo { get; set; }
        public DateTime Date { get; set; }
        public string Text { get; set; }
        public bool IsReadByClient { get; set; }
    }
}
