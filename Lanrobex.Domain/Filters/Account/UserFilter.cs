/*
 * Criteria for querying users by organisation and a list of roles.
 */
using Lanrobex.Domain.Enum;
using System;
using System.Collections.Generic;

namespace Lanrobex.Domain.Filters.Account;

public class UserFilter : BaseFilter
{
    public Guid? OrganisationId { get; set; }
    public List<RoleEnum> Roles { get; set; }
}
