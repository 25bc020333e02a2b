/*
 * Maps one per-organisation setting for a single column, keyed by organisation id, table name and
 * column name, to and from OrganisationFieldConfigurationDto. The DTO carries only the key, the id
 * and the two flags, so the inherited deletion, enabled and creation-date values do not survive a
 * round trip.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.Account;

namespace Lanrobex.App.DatabaseEntities.Configuration;

/// <summary>
/// Définit si un les champs d'une table sont visible ou lockable
/// </summary>
public class OrganisationFieldConfigurationEntity : BaseEntity
{
    public Guid OrganisationId { get; set; }
    public string TableName { get; set; }
    public string ColumnName { get; set; }
    public bool IsVisible { get; set; }
    public bool IsLocked { get; set; }

    /// <summary>
    /// Returns null for a null entity; otherwise it copies the id, key and flags, and drops
    /// IsDeleted, IsEnabled and CreationDate.
    /// </summary>
    public static OrganisationFieldConfigurationDto ConvertToDto(OrganisationFieldConfigurationEntity entity)
    {
        if(entity == null) return null;
        return new OrganisationFieldConfigurationDto
        {
            Id = entity.Id,
            ColumnName = entity.ColumnName,
            TableName = entity.TableName,
            IsLocked = entity.IsLocked,
            IsVisible = entity.IsVisible,
            OrganisationId = entity.OrganisationId
        };
    }

    public static OrganisationFieldConfigurationEntity ConvertToEntity(OrganisationFieldConfigurationDto dto)
    {
        // Because the DTO has no status or date, the new entity is enabled and not deleted. Its
        // creation date is the current UTC time at conversion, and both pending flags are false.
        if(dto == null) return null;
        return new OrganisationFieldConfigurationEntity
        {
            Id = dto.Id,
            IsVisible = dto.IsVisible,
            TableName = dto.TableName,
            IsLocked= dto.IsLocked,
            ColumnName = dto.ColumnName,
            IsDeleted = false,
            IsEnabled = true,
            CreationDate = DateTimeOffset.UtcNow,
            OrganisationId = dto.OrganisationId,
            HasPendingInsert = false,
            HasPendingUpdate = false
        };
    }
}
