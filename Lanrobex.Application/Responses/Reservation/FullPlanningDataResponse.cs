using System.Collections.Generic;
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.Application.Responses.Reservation
{
    #nullable disable
    /// <summary>
    /// Nullable checks are off and no list is initialized, so both lists may be null.
    /// </summary>
    public class FullPlanningDataResponse
    {
        /// <summary>
        /// TRUE when there is at least one recurring weekly appointment, otherwise FALSE.
        /// </summary>
        public bool ExistsAnyAppointmentInOrganisation { get; set; }

        /// <summary>
        /// Represents a recurring weekly schedule for the Planning that is always shown from Monday to Sunday.
        /// Allow a person to guess its current reservations easier by layout similarity(as often with weekly planning)
        ///  and to copy reservations to a future date of INSTANCE/SUBSCRIPTION type in one click (as we can copy reservations by Copy-Paste).
        /// This is an alternative to the "to date" implementation of old system(weekly or monthly appointment could be assgined an end date to be replaced by anothers).
        /// </summary>
        public List<AppointmentVm> Appointments { get; set; }

        /// <summary>
        /// Sent alongside the appointments, which reference images through OrganisationImageId.
        /// </summary>
        public List<OrganisationImageDto> OrganisationImages { get; set; }
    }
}
