/*
 * View model with an organisation's id, name, phone and contact email.
 */
using System;

namespace Lanrobex.Application.Responses.Account
{
    public class OrganisationVm : BaseVm
    {
        /// <summary>
        /// Passes true to the base, so a default instance counts as enabled; the other constructor
        /// forwards its isEnabled argument.
        /// </summary>
        public OrganisationVm() : base(true) { }

        public OrganisationVm(bool isEnabled, Guid id, string name, string phone, string emailContact) : base(isEnabled)
        {
            Id = id;
            Name = name;
            Phone = phone;
            EmailContact = emailContact;
        }

        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Phone { get; set; }
        public string EmailContact { get; set; }
    }
}
