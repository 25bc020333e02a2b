/*
 * A concrete appointment that adds cancellation details and an optional link to a recurring
 * appointment on top of AppointmentBaseModel's settings. The full constructor forwards the 27
 * shared arguments to the base constructor and then assigns its own six. The parameterless
 * constructor leaves everything at defaults. The added fields are outside
 * CopyFieldsButDatesAndIdsFrom, which only copies base settings.
 */
using System.Diagnostics;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Reservation;

/// <summary>
/// <i>Should be</i> a real planning (schedule) model which are edited during date ranges.
/// </summary>
[DebuggerDisplay("[{" + nameof(Name) + "} {" + nameof(StartDate) + "}]")]
public class RegularAppointmentModel : AppointmentBaseModel
{
    /// <summary>
    /// IsCanceled starts false, the nullable ids and dates start null, and CancelationMessage
    /// starts null despite its non-nullable type.
    /// </summary>
    public RegularAppointmentModel()
    {
    }

    /// <summary>
    /// The base constructor runs first, so the shared settings are in place before the cancellation
    /// and recurrence fields are assigned.
    /// </summary>
    public RegularAppointmentModel(Guid id,
        Guid organisationId,
        string name,
        DateTime startDate,
        int durationInMinutes,
        bool isDogRequired,
        string scheduleColorHex,
        bool isReservableByActiveClients,
        bool isReservableByInactiveClients,
        bool isReservableByProspects,
        int maxActiveClientCount,
        int maxInactiveClientCount,
        int maxProspectCount,
        string messageForActiveClients,
        string messageForInactiveClients,
        string messageForProspects,
        int? hourCountBeforeOpeningReservations,
        int? hourCountBeforeClosingReservations,
        int? hourCountBeforePreventingCancelations,
        bool isPriceShownToInactiveClients,
        bool isPriceShownToProspects,
        decimal? priceForInactiveClients,
        decimal? priceForProspects,
        Guid? locationId,
        Guid? organisationImageId,
        bool isIndividual,
        bool isOutOfQuotaReservationCountPerPerson,
        bool isCanceled,
        string cancelationMessage,
        Guid? cancelationUserId,
        DateTimeOffset? cancelationDate,
        Guid? recurringAppointmentId,
        DateTime? recurringAppointmentDate) : base(id,
            organisationId,
            name,
            startDate,
            durationInMinutes,
            isDogRequired,
            scheduleColorHex,
            isReservableByActiveClients,
            isReservableByInactiveClients,
            isReservableByProspects,
            maxActiveClientCount,
            maxInactiveClientCount,
            maxProspectCount,
            messageForActiveClients,
            messageForInactiveClients,
            messageForProspects,
            hourCountBeforeOpeningReservations,
            hourCountBeforeClosingReservations,
            hourCountBeforePreventingCancelations,
            isPriceShownToInactiveClients,
            isPriceShownToProspects,
            priceForInactiveClients,
            priceForProspects,
            locationId,
            organisationImageId,
            isIndividual,
            isOutOfQuotaReservationCountPerPerson)
    {
        // The cancellation values are stored independently of IsCanceled; nothing here ties a
        // non-null CancelationDate or CancelationUserId to IsCanceled being true.
        IsCanceled = isCanceled;
        CancelationMessage = cancelationMessage;
        CancelationUserId = cancelationUserId;
        CancelationDate = cancelationDate;
        // Both recurrence values are nullable and are stored as given, so a regular appointment
        // can exist with no recurring link.
        RecurringAppointmentId = recurringAppointmentId;
        RecurringAppointmentDate = recurringAppointmentDate;
    }

    /// <summary>
    /// None of these six properties is touched by CopyFieldsButDatesAndIdsFrom, so a cancellation
    /// or recurrence link survives a settings copy unchanged.
    /// </summary>
    public bool IsCanceled { get; set; }
    public string CancelationMessage { get; set; } = default!;
    public Guid? CancelationUserId { get; set; }
    /// <summary>
    /// CancelationDate is a DateTimeOffset like the BaseModel dates, whereas
    /// RecurringAppointmentDate is a plain DateTime like StartDate.
    /// </summary>
    public DateTimeOffset? CancelationDate { get; set; }
    public Guid? RecurringAppointmentId { get; set; }
    public DateTime? RecurringAppointmentDate { get; set; }
}
