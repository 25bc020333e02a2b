/*
 * Gathers regular and recurring appointment change requests, plus an optional id of a deleted
 * recurring appointment, into one request. AssertIsFilledWithRegularOrRecurring checks that at
 * least one side carries usable data. The Get methods flatten ids out of the nested
 * RegularAppointmentChangeRequest and RecurringAppointmentChangeRequest objects, or read
 * organisation ids from their appointments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses.Reservation;

namespace Lanrobex.Application.Requests.Reservation;

public class AppointmentChangeRequest
{
    [Obsolete("Constructor for Deserialization")]
    public AppointmentChangeRequest()
    {
    }

    /// <summary>
    /// Lists are stored as given, null included; the Get methods treat a null list as empty, and
    /// the assertion treats it as not filled.
    /// </summary>
    public AppointmentChangeRequest(List<RegularAppointmentChangeRequest> regularAppointmentRequests, List<RecurringAppointmentChangeRequest> recurringAppointmentRequests, Guid? deletedRecurringAppointmentId)
    {
        RegularAppointmentRequests = regularAppointmentRequests;
        RecurringAppointmentRequests = recurringAppointmentRequests;
        DeletedRecurringAppointmentId = deletedRecurringAppointmentId;
    }

    public List<RegularAppointmentChangeRequest> RegularAppointmentRequests { get; set; }
    public List<RecurringAppointmentChangeRequest> RecurringAppointmentRequests { get; set; }
    public Guid? DeletedRecurringAppointmentId { get; set; }

    public void AssertIsFilledWithRegularOrRecurring()
    {
        // Throws only when both sides fail. A side counts as filled if its list is non-empty and
        // its first element has the appointment and all three child lists non-null; only the first
        // element is inspected. Example: a recurring request with null levels plus a null regular
        // list throws, while the same request with an empty levels list passes.
        if((RecurringAppointmentRequests == null || !RecurringAppointmentRequests.Any() || 
            RecurringAppointmentRequests.First().RecurringAppointment == null ||
            RecurringAppointmentRequests.First().RecurringAppointmentActivities == null ||
            RecurringAppointmentRequests.First().RecurringAppointmentLevels == null ||
            RecurringAppointmentRequests.First().RecurringAppointmentPaymentModes == null) &&
            
           ((RegularAppointmentRequests == null || !RegularAppointmentRequests.Any() ||
            RegularAppointmentRequests.First().RegularAppointment == null ||
            RegularAppointmentRequests.First().RegularAppointmentActivities == null ||
            RegularAppointmentRequests.First().RegularAppointmentLevels == null ||
            RegularAppointmentRequests.First().RegularAppointmentPaymentModes == null)))

        {
            throw new OperationException("Regular or Recurring data is expected to be set in AppointmentChange, which is not the case.");
        } 
    }

    public List<Guid> GetAllRegularAppointmentIds()
    {
        var ids = new List<Guid>();
        if (RegularAppointmentRequests == null)
        {
            return ids;
        }
            
        // Concatenates each child's ids in list order without removing duplicates. An appointment
        // with two level rows and one payment-mode row yields four entries: its own Id, then the
        // ids stored on those three rows.
        return RegularAppointmentRequests.SelectMany(request => request.GetAllRegularAppointmentIds()).ToList();
    }
    
    public List<Guid> GetAllRecurringAppointmentIds()
    {
        var ids = new List<Guid>();
        if (RecurringAppointmentRequests == null)
        {
            return ids;
        }
            
        // Same flattening for the recurring side: duplicates are kept, and a null list gives an
        // empty result.
        return RecurringAppointmentRequests.SelectMany(request => request.GetAllRecurringAppointmentIds()).ToList();
    }

    /// <summary>
    /// Takes OrganisationId from each request whose appointment is set, regular ones first and then
    /// recurring ones. Requests with a null appointment are skipped and duplicates are kept, so two
    /// regular changes for one organisation give two entries.
    /// </summary>
    public List<Guid> GetAllOrganisationIds()
    {
        var ids = new List<Guid>();
        if (RegularAppointmentRequests != null)
        {
            ids.AddRange(RegularAppointmentRequests.Where(request => request.RegularAppointment != null).Select(request => request.RegularAppointment.OrganisationId));
        }
        
        if (RecurringAppointmentRequests != null)
        {
            ids.AddRange(RecurringAppointmentRequests.Where(request => request.RecurringAppointment != null).Select(request => request.RecurringAppointment.OrganisationId));
        }
        return ids;
    }
}
