/*
 * Stores a closure reason with French and English labels and default message formats. It picks the
 * text that matches the current resource culture and builds the entity from a ClosureReasonDto.
 */
using Lanrobex.App.DatabaseEntities.Base;
using Lanrobex.Application.Responses.ReferenceData;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.DatabaseEntities.ReferenceData;

public class ClosureReasonEntity : BaseEntity
{
    public string LabelFr { get; set; }
    public string LabelEn { get; set; }
        
    public string DefaultMessageFormatFr { get; set; }
    public string DefaultMessageFormatEn { get; set; }

    /// <summary>
    /// Gets the label.
    /// </summary>
    public string GetLabel()
    {
        // The comparison is exact and ordinal, so only the culture name "fr" selects French. Any
        // other value, such as "fr-CA", "FR" or null, falls back to English.
        return Resources_Strings.CultureName == "fr" ? this.LabelFr : this.LabelEn;
    }

    /// <summary>
    /// Gets the default message format.
    /// </summary>
    public string GetDefaultMessageFormat()
    {
        // Uses the same culture test as GetLabel, so the label and the message format always come
        // from the same language.
        return Resources_Strings.CultureName == "fr" ? this.DefaultMessageFormatFr : this.DefaultMessageFormatEn;
    }
        
    /// <summary>
    /// Converts the dto to an entity.
    /// </summary>
    /// <param name="dto">The dto.</param>
    /// <returns></returns>
    public static ClosureReasonEntity ConvertToEntity(ClosureReasonDto dto)
    {
        // Returns null for a null DTO instead of throwing.
        if (dto == null)
        {
            return null;
        }

        // The pending insert and update flags are reset to false on every converted entity.
        return new ClosureReasonEntity()
        {
            LabelFr = dto.LabelFr,
            LabelEn = dto.LabelEn,
            DefaultMessageFormatFr = dto.DefaultMessageFormatFr,
            DefaultMessageFormatEn = dto.DefaultMessageFormatEn,
            Id = dto.Id,
            IsDeleted = dto.IsDeleted,
            IsEnabled = dto.IsEnabled,
            CreationDate = dto.CreationDate,
            HasPendingInsert = false,
            HasPendingUpdate = false,
        };
    }
}
