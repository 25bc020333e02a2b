// Stand-in for Microsoft.Maui.ApplicationModel.Communication (MAUI Essentials): e-mail, SMS and the phone dialer
// complete as the device's app would and print one line with what they were handed; nothing is sent.
namespace Microsoft.Maui.ApplicationModel.Communication
{
    public class EmailAttachment : Microsoft.Maui.Storage.FileBase
    {
        public EmailAttachment(string fullPath)
            : base(fullPath)
        {
        }
    }

    public class EmailMessage
    {
        public string Subject { get; set; }

        public string Body { get; set; }

        public List<string> To { get; set; }

        public List<string> Bcc { get; set; }

        public List<EmailAttachment> Attachments { get; set; } = new();
    }

    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            // Prints the message and completes at once, where MAUI opens the device's mail
            // composer.
            Console.WriteLine($"[email] to: {string.Join(", ", message.To ?? new())} bcc: {string.Join(", ", message.Bcc ?? new())} subject: {message.Subject} body: {message.Body} attachments: {string.Join(", ", message.Attachments.Select(o => o.FileName))}");
            return Task.CompletedTask;
        }
    }

    public class SmsMessage
    {
        public SmsMessage(string body, IEnumerable<string> recipients)
        {
            Body = body;
            Recipients = recipients?.ToList() ?? new List<string>();
        }

        public string Body { get; set; }

        public List<string> Recipients { get; set; }
    }

    public interface ISms
    {
        Task ComposeAsync(SmsMessage message);
    }

    public static class Sms
    {
        public static ISms Default { get; } = new NoSms();

        sealed class NoSms : ISms
        {
            public Task ComposeAsync(SmsMessage message)
            {
                Console.WriteLine($"[sms] to: {string.Join(", ", message.Recipients)} body: {message.Body}");
                return Task.CompletedTask;
            }
        }
    }

    public interface IPhoneDialer
    {
        void Open(string number);
    }

    public static class PhoneDialer
    {
        public static IPhoneDialer Default { get; } = new NoPhoneDialer();

        sealed class NoPhoneDialer : IPhoneDialer
        {
            /// <summary>
            /// Only prints the number, where MAUI opens the device's dialer.
            /// </summary>
            public void Open(string number) => Console.WriteLine($"[dialer] {number}");
        }
    }
}
