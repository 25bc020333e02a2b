/*
 * Holds an organisation's optional message format for one closure reason.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class ClosureMessageModel : BaseModel
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }
    public Guid ClosureReasonId { get; set; }
    public string? MessageFormat { get; set; }
}
