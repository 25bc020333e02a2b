/*
 * Holds one organisation's reservation settings: an enable switch, default hour counts before
 * opening reservations, before closing them and before preventing cancelations, reservation quotas
 * for prospects and inactive clients with messages for when each is exceeded, and a flag for
 * showing levels to clients. GetQuotaReservationCount picks the quota that applies to a client
 * type from these fields.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.OrganisationData;

public class ReservationConfigurationModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public bool IsReservationEnabled { get; private set; }
    public int DefaultHourCountBeforeOpeningReservations { get; private set; }
    public int DefaultHourCountBeforeClosingReservations { get; private set; }
    public int DefaultHourCountBeforePreventingCancelations { get; private set; }
    public int QuotaReservationCountPerProspect { get; private set; }
    public int QuotaReservationCountPerInactiveClient { get; private set; }
    public string? MessageOnQuotaReservationCountExceededForProspects { get; private set; }
    public string? MessageOnQuotaReservationCountExceededForInactiveClients { get; private set; }
    public bool ShowLevelsToClients { get; private set; }

    /// <summary>
    /// Leaves every setting at its default: IsReservationEnabled false, all hour counts and quotas
    /// 0, and both messages null.
    /// </summary>
    public ReservationConfigurationModel() { }

    public ReservationConfigurationModel(Guid id, Guid organisationId, bool isReservationEnabled, int defaultHourCountBeforeOpeningReservations, int defaultHourCountBeforeClosingReservations, int defaultHourCountBeforePreventingCancelations, int quotaReservationCountPerProspect, int quotaReservationCountPerInactiveClient, string? messageOnQuotaReservationCountExceededForProspects, string? messageOnQuotaReservationCountExceededForInactiveClients, bool showLevelsToClients)
    {
        Id = id;
        OrganisationId = organisationId;
        IsReservationEnabled = isReservationEnabled;
        DefaultHourCountBeforeOpeningReservations = defaultHourCountBeforeOpeningReservations;
        DefaultHourCountBeforeClosingReservations = defaultHourCountBeforeClosingReservations;
        DefaultHourCountBeforePreventingCancelations = defaultHourCountBeforePreventingCancelations;
        QuotaReservationCountPerProspect = quotaReservationCountPerProspect;
        QuotaReservationCountPerInactiveClient = quotaReservationCountPerInactiveClient;
        MessageOnQuotaReservationCountExceededForProspects = messageOnQuotaReservationCountExceededForProspects;
        MessageOnQuotaReservationCountExceededForInactiveClients = messageOnQuotaReservationCountExceededForInactiveClients;
        ShowLevelsToClients = showLevelsToClients;
    }

    /// <summary>
    /// Maps a client type to its quota. ActiveClient returns 0 without reading any field,
    /// InactiveClient returns QuotaReservationCountPerInactiveClient, and Prospect returns
    /// QuotaReservationCountPerProspect. For example, with QuotaReservationCountPerProspect 3 and
    /// QuotaReservationCountPerInactiveClient 1, a prospect gets 3 and an inactive client gets 1.
    /// </summary>
    public int GetQuotaReservationCount(ClientTypeEnum clientType)
    {
        switch (clientType)
        {
            case ClientTypeEnum.ActiveClient:
                return 0;

            case ClientTypeEnum.InactiveClient:
                return QuotaReservationCountPerInactiveClient;

            case ClientTypeEnum.Prospect:
                return QuotaReservationCountPerProspect;

            // Any other value, such as a newly added enum member or an undefined cast, throws
            // NotImplementedException with that value in the message.
            default:
                throw new NotImplementedException($"Unexpected clientType '{clientType}'");
        }
    }
}
