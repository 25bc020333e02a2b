/*
 * Stores an email layout's HTML body under a code. Its only constructor requires the id, code and
 * body.
 */
using System;

namespace Lanrobex.Domain.Models.Template
{
    public class EmailLayoutModel:BaseModel
    {
        public EmailLayoutModel(Guid id, string code, string htmlBody)
        {
            Id = id;
            Code = code;
            HtmlBody = htmlBody;
        }

        public Guid Id { get; set; }

        public string Code { get; set; }

        public string HtmlBody { get; set; }
    }
}
