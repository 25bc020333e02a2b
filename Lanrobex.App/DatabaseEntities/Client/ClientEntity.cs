/*
 * Stores one client of an organisation as a flat row of nullable personal, contact and address
 * fields, and maps it to and from ClientDto. The two static converters mirror each other.
 * ConvertToDto copies each of the entity's own fields plus the inherited Id, IsDeleted, IsEnabled
 * and CreationDate. ConvertToEntity copies the same set back and clears the pending insert and
 * update flags, which the DTO does not carry. Both return null for null input, so a lookup result
 * that may be missing can be passed straight through.
 */
using System.Diagnostics;
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.DatabaseEntities.Client;

/// <summary>
/// In the debugger an instance is labelled by its first and last name instead of its type name.
/// </summary>
[DebuggerDisplay("{FirstName} {LastName}")]
public class ClientEntity : BaseEntity
{
    /// <summary>
    /// Non-nullable, unlike UserId, so every client row holds an organisation id.
    /// </summary>
    public Guid OrganisationId { get; set; }
    public string? FirstName { get; set; }
    public string? LastName { get; set; }
    public DateTime? BirthDate { get; set; }
    public string? ExternalId { get; set; }
    public CivilityEnum? CivilityEnum { get; set; }
    public string? Email { get; set; }
    public string? Address1 { get; set; }
    public string? Address2 { get; set; }
    public string? Address3 { get; set; }
    public string? AddressComplement { get; set; } 
    public string? ZipCode { get; set; }
    public string? City { get; set; }
    public string? Phone1 { get; set; }
    public string? Phone2 { get; set; }
    public string? AddressComment { get; set; }
    public string? ContactComment { get; set; }
    public string? PrivateComment { get; set; }
    public DateTime? RegistrationDate { get; set; }
    /// <summary>
    /// Optional link to a user; it stays null when none is set and is copied as null in both
    /// directions.
    /// </summary>
    public Guid? UserId { get; set; }

    /// <summary>
    /// Copies the entity field by field into a new ClientDto and returns null for a null entity.
    /// The pending insert and update flags are left behind because the DTO receives no such values.
    /// </summary>
    public static ClientDto? ConvertToDto(ClientEntity? entity)
    {
        if (entity == null) return null;
        return new ClientDto()
        {
            Address1 = entity.Address1,
            Address2 = entity.Address2,
            Address3 = entity.Address3,
            City = entity.City,
            Phone1 = entity.Phone1,
            Phone2 = entity.Phone2,
            AddressComment = entity.AddressComment,
            ContactComment = entity.ContactComment,
            PrivateComment = entity.PrivateComment,
            RegistrationDate = entity.RegistrationDate,
            AddressComplement = entity.AddressComplement,
            BirthDate = entity.BirthDate,
            CivilityEnum = entity.CivilityEnum,
            Email = entity.Email,
            FirstName = entity.FirstName,
            LastName = entity.LastName,
            ExternalId = entity.ExternalId,
            Id = entity.Id,
            IsDeleted = entity.IsDeleted,
            IsEnabled = entity.IsEnabled,
            CreationDate = entity.CreationDate,
            OrganisationId = entity.OrganisationId,
            ZipCode = entity.ZipCode,
            UserId = entity.UserId
        };
    }

    /// <summary>
    /// Builds a new entity from the same set of fields that ConvertToDto writes. It sets
    /// HasPendingInsert and HasPendingUpdate to false, so the result starts with neither flag
    /// raised, whatever state the row had before it became a DTO.
    /// </summary>
    public static ClientEntity? ConvertToEntity(ClientDto? dto)
    {
        if (dto == null) return null;
        return new ClientEntity
        {
            Address1 = dto.Address1,
            Address2 = dto.Address2,
            Address3 = dto.Address3,
            City = dto.City,
            Phone1 = dto.Phone1,
            Phone2 = dto.Phone2,
            AddressComment = dto.AddressComment,
            ContactComment = dto.ContactComment,
            PrivateComment = dto.PrivateComment,
            RegistrationDate = dto.RegistrationDate,
            AddressComplement = dto.AddressComplement,
            BirthDate = dto.BirthDate,
            CivilityEnum = dto.CivilityEnum,
            Email = dto.Email,
            FirstName = dto.FirstName,
            LastName = dto.LastName,
            ExternalId = dto.ExternalId,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted, 
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            OrganisationId = dto.OrganisationId,
            UserId = dto.UserId,
            ZipCode = dto.ZipCode,
            HasPendingInsert  = false,
            HasPendingUpdate = false,
        };
    }

    /// <summary>
    /// Joins first name, last name and birth date with single spaces, and null parts become empty
    /// text. For example, a client with first name A and no last name or birth date yields "A"
    /// followed by two spaces. The date part uses the current culture's default DateTime format.
    /// </summary>
    public override string ToString()
    {
        return $"{FirstName} {LastName} {BirthDate}";
    }
}
