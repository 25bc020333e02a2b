/*
 * Returns an organisation's id, name, preferred culture and website URL, built either empty for
 * deserialization or through the full constructor.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.OrganisationData;

public class OrganisationPublicDataResponse
{
    /// <summary>
    /// Leaves Name and WebSiteUrl null.
    /// </summary>
    public OrganisationPublicDataResponse() { }

    public OrganisationPublicDataResponse(Guid id, string name, CultureEnum preferedCultureEnum, string webSiteUrl)
    {
        Id = id;
        Name = name;
        PreferedCultureEnum = preferedCultureEnum;
        WebSiteUrl = webSiteUrl;
    }

    public Guid Id { get; set; }
    public string Name { get; set; }
    public CultureEnum PreferedCultureEnum { get; set; }
    public string WebSiteUrl { get; set; }
}
