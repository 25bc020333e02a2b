/*
 * Selects the organisation and whether disabled records are included for the client type chart.
 */
namespace Lanrobex.App.Services.Dashboard.Parameters;

public class ClientTypeChartParameter(Guid organisationId, bool includeDisabled)
{
    public Guid OrganisationId { get; set; } = organisationId;
    public bool IncludeDisabled { get; set; } = includeDisabled;
}
