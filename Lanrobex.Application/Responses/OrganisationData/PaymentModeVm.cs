/*
 * View model of a payment mode reduced to id, name and optional instructions; the remark and
 * default flag are left out.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class PaymentModeVm
{
    [Obsolete("Ctor for deserialization.")]
    public PaymentModeVm() { }

    public PaymentModeVm(Guid id, string name, string? paymentInstructions)
    {
        Id = id;
        Name = name;
        PaymentInstructions = paymentInstructions;
    }
    
    public Guid Id { get; set; }
    public string Name { get; set; }
    public string? PaymentInstructions { get; set; }

}
