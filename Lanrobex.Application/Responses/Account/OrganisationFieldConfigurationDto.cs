/*
 * Per-organisation setting for one column, named by table and column strings, saying whether it is
 * visible and whether it is locked.
 */
using System;

namespace Lanrobex.Application.Responses.Account
{
    public class OrganisationFieldConfigurationDto
    {
        public Guid Id { get; set; }
        public Guid OrganisationId { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
        public bool IsVisible { get; set; }
        public bool IsLocked { get; set; }

        public OrganisationFieldConfigurationDto() { }
    }
}
