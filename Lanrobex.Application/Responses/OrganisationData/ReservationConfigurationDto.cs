/*
 * Holds an organisation's reservation settings: an on/off switch, default hour counts for opening,
 * closing and cancelation windows, reservation quotas for prospects and inactive clients with
 * their quota-exceeded messages, and a flag for showing levels to clients.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class ReservationConfigurationDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }
    public bool IsReservationEnabled { get; set; }
    public int DefaultHourCountBeforeOpeningReservations { get; set; }
    public int DefaultHourCountBeforeClosingReservations { get; set; }
    public int DefaultHourCountBeforePreventingCancelations { get; set; }
    public int QuotaReservationCountPerProspect { get; set; }
    public int QuotaReservationCountPerInactiveClient { get; set; }
    public string MessageOnQuotaReservationCountExceededForProspects { get; set; }
    public string MessageOnQuotaReservationCountExceededForInactiveClients { get; set; }
    public bool ShowLevelsToClients { get; set; }


}
