/*
 * Holds an organisation image as a Base64 string, with its content type, English and French
 * descriptions and a flag allowing updates.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.OrganisationData;

public class OrganisationImageDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }
    public string? DescriptionEn { get; set; }
    public string? DescriptionFr { get; set; }
    public ImageContentTypeEnum ImageContentTypeEnum { get; set; }
    public string ImageBase64 { get; set; }
    public bool AllowUpdate { get; set; }

}
