/*
 * Stores per-organisation visible and locked flags for one named column of one named table.
 */
namespace Lanrobex.Domain.Models;

public class OrganisationFieldConfiguration
{
	public Guid Id { get; set; }
	public Guid OrganisationId { get; set; }
    public string TableName { get; set; } = default!;
    public string ColumnName { get; set; } = default!;
    public bool IsVisible { get; set; }
    public bool IsLocked { get; set; }
}
