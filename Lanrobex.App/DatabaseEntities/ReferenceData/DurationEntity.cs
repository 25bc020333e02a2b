/*
 * Describes a named duration made of separate year, month and day counts, with English and French
 * names chosen by culture, and converts it from a DurationDto.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.ReferenceData;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.DatabaseEntities.ReferenceData;

public class DurationEntity : BaseEntity
{
    public string NameEn { get; set; }
    public string NameFr { get; set; }

    /// <summary>
    /// The three counts are stored separately and are not normalised here; for example, 0 years and
    /// 14 months stays as 14 months.
    /// </summary>
    public int YearCount { get; set; }
    public int MonthCount { get; set; }
    public int DayCount { get; set; }
        
    /// <summary>
    /// Gets the name.
    /// </summary>
    public string GetName()
    {
        // Returns NameFr only when the culture name is exactly "fr"; every other culture gets
        // NameEn.
        return Resources_Strings.CultureName == "fr" ? this.NameFr : this.NameEn;
    }
        
    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static DurationEntity ConvertToEntity(DurationDto dto)
    {
        if (dto == null)
        {
            return null;
        }

        // A null DTO has already returned null above. Otherwise the counts are copied unchanged
        // and both pending flags start false.
        return new DurationEntity()
        {
            NameEn = dto.NameEn,
            NameFr = dto.NameFr,
            YearCount = dto.YearCount,
            MonthCount = dto.MonthCount,
            DayCount = dto.DayCount,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false,
        };
    }
}
