/*
 * Holds a subject and a message text together.
 */
namespace Lanrobex.Domain.Models
{
    public class SuggestedMessage
    {
        /// <summary>
        /// Chains to the two-argument constructor with nulls, so both properties start null.
        /// </summary>
        public SuggestedMessage():this(null, null)
        {
            
        }
        public SuggestedMessage(string subject,string message)
        {
            Message = message;
            Subject= subject;
        }

        public string Message { get; set; }
        public string Subject { get; set; }
    }
}
