/*
 * Groups the activity, membership and membership-activity DTOs that match an appointment, together
 * with the appointment type, the appointment activity id and the unit cost.
 */
using System;
using Lanrobex.Application.Responses.Client;
using Lanrobex.Application.Responses.OrganisationData;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.Reservation;

public class MembershipApplicableToAppointmentResponse
{
    public MembershipApplicableToAppointmentResponse() { }

    public ActivityDto Activity { get; set; }
    public MembershipDto Membership { get; set; }
    public MembershipActivityDto MembershipActivity { get; set; }
    public AppointmentTypeEnum AppointmentType { get; set; }
    public Guid AppointmentActivityId { get; set; }
    public int CostInUnit { get; set; }
}
