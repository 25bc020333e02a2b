/*
 * Returns an organisation's id with its logo encoded as a Base64 string.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class OrganisationPublicLogoResponse
{
    /// <summary>
    /// Leaves LogoBase64 null.
    /// </summary>
    public OrganisationPublicLogoResponse() { }

    public OrganisationPublicLogoResponse(Guid id, string logoBase64)
    {
        Id = id;
        LogoBase64 = logoBase64;
    }

    public Guid Id { get; set; }
    public string LogoBase64 { get; set; }
}
