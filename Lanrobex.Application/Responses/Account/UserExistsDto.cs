/*
 * Answers whether a user exists. With no constructor, a fresh instance reports Exists false and
 * UserId Guid.Empty.
 */
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.Application.Responses.Account
{
    public class UserExistsDto
    {
        public Guid UserId { get; set; }
        public string UserName { get; set; }
        public RoleEnum Role { get; set; }
        public string EmailAccount { get; set; }
        public bool Exists { get; set; }
    }
}
