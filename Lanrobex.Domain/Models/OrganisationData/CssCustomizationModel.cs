/*
 * Holds an organisation's optional CSS text. Id and Css are set only by the constructor, and
 * OrganisationId is set publicly.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class CssCustomizationModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public string? Css { get; private set; }

    public CssCustomizationModel() { }

    public CssCustomizationModel(Guid id, Guid organisationId, string? css)
    {
        Id = id;
        OrganisationId = organisationId;
        Css = css;
    }
}
