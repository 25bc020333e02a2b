/*
 * Reference closure reason with French and English labels and default message formats, each
 * initialised through default!.
 */
namespace Lanrobex.Application.Responses.ReferenceData;

public class ClosureReasonDto : BaseDto
{
    public Guid Id { get; set; }

    public string LabelFr { get; set; } = default!;

    public string LabelEn { get; set; } = default!;

    public string DefaultMessageFormatFr { get; set; } = default!;

    public string DefaultMessageFormatEn { get; set; } = default!;

}
