/*
 * Criteria for querying organisations, optionally narrowed by a single id.
 */
using System;

namespace Lanrobex.Domain.Filters.Account;

public class OrganisationFilter : BaseFilter
{
    public Guid? Id { get; set; }
}
