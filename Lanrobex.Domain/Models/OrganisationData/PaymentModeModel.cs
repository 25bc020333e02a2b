/*
 * Describes an organisation's named payment mode with instructions and a remark. Only
 * OrganisationId and IsDefault can change after construction. The parameterless constructor leaves
 * the three strings null.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class PaymentModeModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public string Name { get; private set; }
    public string PaymentInstructions { get; private set; }
    public string Remark { get; private set; }
    public bool IsDefault { get; set; }

    public PaymentModeModel() { }

    public PaymentModeModel(Guid id, Guid organisationId, string name, string paymentInstructions, string remark, bool isDefault)
    {
        Id = id;
        OrganisationId = organisationId;
        Name = name;
        PaymentInstructions = paymentInstructions;
        Remark = remark;
        IsDefault = isDefault;
    }
}
