/*
 * Describes an organisation's payment mode with optional instructions and remark, and a flag
 * marking it as the default.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class PaymentModeDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }

    public string Name { get; set; }
    public string? PaymentInstructions { get; set; }
    public string? Remark { get; set; }
    public bool IsDefault { get; set; }

}
