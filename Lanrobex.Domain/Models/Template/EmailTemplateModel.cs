/*
 * An email template record with a code, a subject, named localized values as a JSON string, and
 * the id of its EmailLayoutModel, all set by its only constructor.
 */
using System;

namespace Lanrobex.Domain.Models.Template
{
    public class EmailTemplateModel:BaseModel
    {
        public EmailTemplateModel(Guid id, string code, string subject, string namedLocalizedValuesJson, Guid emailLayoutId)
        {
            Id = id;
            Code = code;
            Subject = subject;
            NamedLocalizedValuesJson = namedLocalizedValuesJson;
            EmailLayoutId = emailLayoutId;
        }

        public Guid Id { get; set; }

        public string Code { get; set; }

        public string Subject { get; set; }

        /// <summary>
        /// Kept as raw JSON text; this model does not parse it.
        /// </summary>
        public string NamedLocalizedValuesJson { get; set; }

        public Guid EmailLayoutId { get; set; }
    }
}
