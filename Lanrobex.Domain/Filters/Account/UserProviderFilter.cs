/*
 * Criteria for querying user-provider links by provider, user, external user id or organisation.
 */
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.Domain.Filters.Account;

public class UserProviderFilter : BaseFilter
{
    public ProviderEnum? ProviderEnum { get; set; }
    public Guid? UserId { get; set; }
    public string ExternalUserId { get; set; }
    public Guid? OrganisationId { get; set; }
}
