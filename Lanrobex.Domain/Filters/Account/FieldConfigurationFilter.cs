/*
 * Criteria for querying field configurations: organisation, table name, and whether null
 * organisation ids are included.
 */
using System;

namespace Lanrobex.Domain.Filters.Account;

public class FieldConfigurationFilter : BaseFilter
{
    public bool IncludeNullOrganisationId { get; set; }
    public Guid? OrganisationId { get; set; }
    public string TableName { get; set; }
}
