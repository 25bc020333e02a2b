using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.Reservation;

/// <summary>
/// An Appointment concerns a whole group and is used to schedule group sessions. Additionnaly, you can allow
/// clients to book themselves an appointment during a period you defined as the evaluation period.
/// Versions prior to 15 had weekly and monthly as well, those are simply copies but have been regularized into a single RecurringAppointment.
/// </summary>
#nullable disable
public abstract class AppointmentBaseDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }

    /// <summary>
    /// Name is required. Its label and validation message come from resources, so both follow the
    /// resource culture.
    /// </summary>
    [Display(Name = nameof(Resources_Strings.FieldLabel_Appointments_Name), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string Name { get; set; }
    /// <summary>
    /// The three hour counts below are measured back from this start date.
    /// </summary>
    public DateTime StartDate { get; set; }
    /// <summary>
    /// Together with StartDate, this gives the end time, e.g. 10:00 plus 90 gives 11:30.
    /// </summary>
    public int DurationInMinutes { get; set; }

    /// <summary>
    /// True if the client needs a dog to book an appointment.
    /// </summary>
    public bool IsDogRequired { get; set; }

    /// <summary>
    /// Stored as given, with no format check here.
    /// </summary>
    public string ScheduleColorHex { get; set; }

    /// <summary>
    /// TRUE if the appointment is reservable online by active clients.
    /// </summary>
    public bool IsReservableByActiveClients { get; set; }

    /// <summary>
    /// TRUE if the appointment is reservable online by inactive clients.
    /// </summary>
    public bool IsReservableByInactiveClients { get; set; }

    /// <summary>
    /// TRUE if the appointment is reservable online by prospects.
    /// </summary>
    public bool IsReservableByProspects { get; set; }
    /// <summary>
    /// Each cap pairs with the matching IsReservableBy flag and message for the same client group.
    /// </summary>
    public int MaxActiveClientCount { get; set; }
    public int MaxInactiveClientCount { get; set; }
    public int MaxProspectCount { get; set; }
    public string MessageForActiveClients { get; set; }
    public string MessageForInactiveClients { get; set; }
    public string MessageForProspects { get; set; }

    /// <summary>
    /// Number of hours before Appointment Start Date to begin reservations
    /// </summary>
    public int? HourCountBeforeOpeningReservations { get; set; }

    /// <summary>
    /// Number of hours before Appointment Start Date to shutdown reservations
    /// </summary>
    public int? HourCountBeforeClosingReservations { get; set; }

    /// <summary>
    /// Number of hours before Appointment Start Date to prevent cancelations
    /// </summary>
    public int? HourCountBeforePreventingCancelations { get; set; }

    /// <summary>
    /// Only inactive clients and prospects have price settings. Active clients have neither a price
    /// nor a visibility flag here.
    /// </summary>
    public bool IsPriceShownToInactiveClients { get; set; }
    public bool IsPriceShownToProspects { get; set; }

    /// <summary>
    /// The price or null for free
    /// </summary>
    public decimal? PriceForInactiveClients { get; set; }

    /// <summary>
    /// The price or null for free
    /// </summary>
    public decimal? PriceForProspects { get; set; }
    /// <summary>
    /// A null value means no location or image is linked.
    /// </summary>
    public Guid? LocationId { get; set; }
    public Guid? OrganisationImageId { get; set; }

    public bool IsIndividual { get; set; }

    /// <summary>
    /// When counting the number of reservations for an appointment for a client, if this options is TRUE,
    /// all reservations will be counted, otherwise only those that were not forced.
    /// On a recurring appointment, if a reservation was forced to and outside of the quota, it will be ignored if this field appears at FALSE.
    /// This is so that the manager may reject some very rare exceptions. This setting only applies to clients that are not PRO.
    /// </summary>
    public bool IsOutOfQuotaReservationCountPerPerson { get; set; }
}
