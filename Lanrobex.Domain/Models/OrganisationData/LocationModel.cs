/*
 * Names an organisation location with its address. IsDefault and IsClientAddress are separate
 * public flags, while the name and address are fixed by the constructor. A parameterless instance
 * therefore has a null name and a null address.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class LocationModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public string Name { get; private set; }
    public string Address { get; private set; }
    public bool IsDefault { get; set; }
    public bool IsClientAddress { get; set; }

    public LocationModel() { }

    public LocationModel(Guid id, Guid organisationId, string name, string address, bool isDefault, bool isClientAddress)
    {
        Id = id;
        OrganisationId = organisationId;
        Name = name;
        Address = address;
        IsDefault = isDefault;
        IsClientAddress = isClientAddress;
    }
}
