/*
 * Bundles a regular appointment with its activity, level and payment-mode rows.
 * GetAllRegularAppointmentIds collects every appointment id the bundle holds, and
 * AppointmentChangeRequest concatenates that result over its regular list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.Application.Requests.Reservation;

public class RegularAppointmentChangeRequest
{
    [Obsolete("Constructor for deserialization")]
    public RegularAppointmentChangeRequest()
    {
    }

    /// <summary>
    /// Arguments are stored as given; null lists or a null appointment are allowed and are skipped
    /// when ids are collected.
    /// </summary>
    public RegularAppointmentChangeRequest(RegularAppointmentDto regularAppointment, List<RegularAppointmentActivityDto> regularAppointmentActivities, List<RegularAppointmentLevelDto> regularAppointmentLevels, List<RegularAppointmentPaymentModeDto> regularAppointmentPaymentModes)
    {
        RegularAppointment = regularAppointment;
        RegularAppointmentActivities = regularAppointmentActivities;
        RegularAppointmentLevels = regularAppointmentLevels;
        RegularAppointmentPaymentModes = regularAppointmentPaymentModes;
    }

    public RegularAppointmentDto RegularAppointment { get; set; }
    public List<RegularAppointmentActivityDto> RegularAppointmentActivities { get; set; }
    public List<RegularAppointmentLevelDto> RegularAppointmentLevels { get; set; }
    public List<RegularAppointmentPaymentModeDto> RegularAppointmentPaymentModes { get; set; }

    public List<Guid> GetAllRegularAppointmentIds()
    {
        // Adds the own Id first, then the RegularAppointmentId of each level, each payment mode
        // and each activity, keeping duplicates. Example: a null appointment with one activity and
        // null level and payment-mode lists gives a single entry, that activity's id.
        var ids = new List<Guid>();
        if (RegularAppointment != null)
        {
            ids.Add(RegularAppointment.Id);
        }
        if (RegularAppointmentLevels != null)
        {
            ids.AddRange(RegularAppointmentLevels.Select(o => o.RegularAppointmentId));
        }
        if (RegularAppointmentPaymentModes != null)
        {
            ids.AddRange(RegularAppointmentPaymentModes.Select(o => o.RegularAppointmentId));
        }
        if (RegularAppointmentActivities != null)
        {
            ids.AddRange(RegularAppointmentActivities.Select(o => o.RegularAppointmentId));
        }
        
        return ids;
    }
    
}
