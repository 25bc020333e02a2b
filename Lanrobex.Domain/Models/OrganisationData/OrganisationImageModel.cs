/*
 * Holds an organisation image as a Base64 string with its content type, English and French
 * descriptions, and an AllowUpdate flag. Every property is publicly settable.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.OrganisationData;

public class OrganisationImageModel : BaseModel
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }
    public string? DescriptionEn { get; set; }
    public string? DescriptionFr { get; set; }
    public ImageContentTypeEnum ImageContentTypeEnum { get; set; }
    /// <summary>
    /// Nullable, so a record can exist with no image data. ImageContentTypeEnum still holds a value
    /// in that case.
    /// </summary>
    public string? ImageBase64 { get; set; }
    public bool AllowUpdate { get; set; }

    public OrganisationImageModel() { }

    public OrganisationImageModel(Guid id, Guid organisationId, string? descriptionEn, string? descriptionFr, ImageContentTypeEnum imageContentTypeEnum, string? imageBase64, bool allowUpdate)
    {
        Id = id;
        OrganisationId = organisationId;
        DescriptionEn = descriptionEn;
        DescriptionFr = descriptionFr;
        ImageContentTypeEnum = imageContentTypeEnum;
        ImageBase64 = imageBase64;
        AllowUpdate = allowUpdate;
    }
}
