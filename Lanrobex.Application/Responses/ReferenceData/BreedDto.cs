/*
 * Reference breed with an origin and English and French names, each initialised through default!
 * to silence nullable warnings.
 */
namespace Lanrobex.Application.Responses.ReferenceData;

public class BreedDto : BaseDto
{
    public Guid Id { get; set; }

    public string OriginName { get; set; } = default!;

    public string NameEn { get; set; } = default!;

    public string NameFr { get; set; } = default!;

}
