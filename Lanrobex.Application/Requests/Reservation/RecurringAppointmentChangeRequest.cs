/*
 * Bundles a recurring appointment with its activity, level and payment-mode rows.
 * GetAllRecurringAppointmentIds gathers every appointment id the bundle holds, and
 * AppointmentChangeRequest flattens that result across its recurring list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.Application.Requests.Reservation;

public class RecurringAppointmentChangeRequest
{
    [Obsolete("Constructor for deserialization")]
    public RecurringAppointmentChangeRequest()
    {
    }

    /// <summary>
    /// Lists are stored as given; a null list is allowed, and GetAllRecurringAppointmentIds skips
    /// it.
    /// </summary>
    public RecurringAppointmentChangeRequest(RecurringAppointmentDto recurringAppointment, List<RecurringAppointmentActivityDto> recurringAppointmentActivities, List<RecurringAppointmentLevelDto> recurringAppointmentLevels, List<RecurringAppointmentPaymentModeDto> recurringAppointmentPaymentModes)
    {
        RecurringAppointment = recurringAppointment;
        RecurringAppointmentActivities = recurringAppointmentActivities;
        RecurringAppointmentLevels = recurringAppointmentLevels;
        RecurringAppointmentPaymentModes = recurringAppointmentPaymentModes;
    }

    public RecurringAppointmentDto RecurringAppointment { get; set; }
    public List<RecurringAppointmentActivityDto> RecurringAppointmentActivities { get; set; }
    public List<RecurringAppointmentLevelDto> RecurringAppointmentLevels { get; set; }
    public List<RecurringAppointmentPaymentModeDto> RecurringAppointmentPaymentModes { get; set; }
    
    public List<Guid> GetAllRecurringAppointmentIds()
    {
        // Order is the appointment's own Id, then the RecurringAppointmentId of each level, each
        // payment mode and each activity. Nothing is deduplicated or compared with the own Id.
        // Example: appointment R with two levels, one payment mode and no activities gives R
        // followed by three row ids, four entries.
        var ids = new List<Guid>();
        if (RecurringAppointment != null)
        {
            ids.Add(RecurringAppointment.Id);
        }
        if (RecurringAppointmentLevels != null)
        {
            ids.AddRange(RecurringAppointmentLevels.Select(o => o.RecurringAppointmentId));
        }
        if (RecurringAppointmentPaymentModes != null)
        {
            ids.AddRange(RecurringAppointmentPaymentModes.Select(o => o.RecurringAppointmentId));
        }
        if (RecurringAppointmentActivities != null)
        {
            ids.AddRange(RecurringAppointmentActivities.Select(o => o.RecurringAppointmentId));
        }
        
        return ids;
    }
}
