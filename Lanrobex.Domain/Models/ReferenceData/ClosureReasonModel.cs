/*
 * Holds a closure reason's French and English labels and its default message formats, all
 * optional.
 */
namespace Lanrobex.Domain.Models.ReferenceData;

public class ClosureReasonModel : BaseModel
{
    public Guid Id { get; set; }
    public string? LabelFr { get; set; }
    public string? LabelEn { get; set; }
    public string? DefaultMessageFormatFr { get; set; }
    public string? DefaultMessageFormatEn { get; set; }

    public ClosureReasonModel() { }
}
