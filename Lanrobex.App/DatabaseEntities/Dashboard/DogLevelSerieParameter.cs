/*
 * Bundles an organisation id with a nullable IsDogEnabled flag. The constructor sets both, but
 * both stay publicly settable afterwards.
 */
namespace Lanrobex.App.DatabaseEntities.Dashboard;

public class DogLevelSerieParameter
{
    public Guid OrganisationId { get; set; }
    public bool? IsDogEnabled { get; set; }
    public DogLevelSerieParameter(Guid organisationId, bool? isDogEnabled)
    {
        OrganisationId = organisationId;
        IsDogEnabled = isDogEnabled;
    }
}
