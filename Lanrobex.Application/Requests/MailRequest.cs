/*
 * Holds one outgoing email's addresses, display names, reply-to address, subject and body as plain
 * strings, with no validation.
 */
namespace Lanrobex.Application.Requests
{
    public class MailRequest
    {
        public string To { get; set; }
        public string Subject { get; set; }
        public string Body { get; set; }
        public string From { get; set; }
        public string FromDisplayName { get; set; }
        public string ToDisplayName { get; set; }
        public string ReplyTo { get; set; }
    }
}
