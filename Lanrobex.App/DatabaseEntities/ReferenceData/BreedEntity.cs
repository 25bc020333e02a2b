/*
 * Holds one breed record with an origin name plus English and French names, and builds it from a
 * BreedDto. There is no conversion back to a DTO here.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.ReferenceData;

namespace Lanrobex.App.DatabaseEntities.ReferenceData;

public class BreedEntity : BaseEntity
{
    public string OriginName { get; set; }
    public string NameEn { get; set; }
    public string NameFr { get; set; }

    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static BreedEntity ConvertToEntity(BreedDto dto)
    {
        // A null DTO yields a null entity rather than an exception, so callers must check the
        // result.
        if (dto == null)
        {
            return null;
        }

        // Both pending flags are cleared, so a freshly converted breed carries no pending insert
        // or update.
        return new BreedEntity()
        {
            OriginName = dto.OriginName,
            NameEn = dto.NameEn,
            NameFr = dto.NameFr,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false,
        };
    }
}
