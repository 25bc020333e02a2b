/*
 * Holds a client's name, civility, birth date, contact and address details, three comments and
 * registration date, scoped to an organisation. Only OrganisationId and UserId have public
 * setters. Every other property is fixed by the full constructor, so changing one of them means
 * building a new instance. UserId is nullable, so a client need not be linked to a user.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Client;

public class ClientModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public string FirstName { get; private set; }
    public string LastName { get; private set; }
    public DateTime? BirthDate { get; private set; }
    public string? ExternalId { get; private set; }
    /// <summary>
    /// Nullable, so a client can exist with no civility set.
    /// </summary>
    public CivilityEnum? CivilityEnum { get; private set; }
    public string Email { get; private set; }
    public string? Address1 { get; private set; }
    public string? Address2 { get; private set; }
    public string? Address3 { get; private set; }
    public string? AddressComplement { get; private set; }
    public string? ZipCode { get; private set; }
    public string? City { get; private set; }
    public string? Phone1 { get; private set; }
    public string? Phone2 { get; private set; }
    public string? AddressComment { get; private set; }
    public string? ContactComment { get; private set; }
    public string? PrivateComment { get; private set; }
    public DateTime? RegistrationDate { get; private set; }
    public Guid? UserId { get; set; }

    /// <summary>
    /// Leaves every property at its default, so FirstName, LastName and Email are null until
    /// assigned, even though their types are non-nullable.
    /// </summary>
    public ClientModel() { }

    /// <summary>
    /// Copies each of the 21 arguments into its property in order, with no checks. A null passed
    /// for a nullable argument is stored as given.
    /// </summary>
    public ClientModel(Guid id, Guid organisationId, string firstName, string lastName, DateTime? birthDate, string? externalId, CivilityEnum? civilityEnum, string email, string? address1, string? address2, string? address3, string? addressComplement, string? zipCode, string? city, string? phone1, string? phone2, string? addressComment, string? contactComment, string? privateComment, DateTime? registrationDate, Guid? userId)
    {
        Id = id;
        OrganisationId = organisationId;
        FirstName = firstName;
        LastName = lastName;
        BirthDate = birthDate;
        ExternalId = externalId;
        CivilityEnum = civilityEnum;
        Email = email;
        Address1 = address1;
        Address2 = address2;
        Address3 = address3;
        AddressComplement = addressComplement;
        ZipCode = zipCode;
        City = city;
        Phone1 = phone1;
        Phone2 = phone2;
        AddressComment = addressComment;
        ContactComment = contactComment;
        PrivateComment = privateComment;
        RegistrationDate = registrationDate;
        UserId = userId;
    }
}
