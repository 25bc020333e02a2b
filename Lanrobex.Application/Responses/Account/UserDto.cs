/*
 * Carries a user's id, name, email with its confirmation flag, organisation id and optional avatar
 * image id.
 */
using System;

namespace Lanrobex.Application.Responses.Account
{
    public class UserDto : BaseDto
    {
        public Guid Id { get; set; }
        public string UserName { get; set; }
        public string Email { get; set; }
        public bool EmailConfirmed { get; set; }
        public Guid OrganisationId { get; set; }
        public Guid? OrganisationImageIdAvatar { get; set; }
        public UserDto() { }
    }
}
