/*
 * Holds the appointment criteria shared by the regular and recurring appointment filters. Those
 * filters pass an existing instance to the copy constructor to take over all of its settings.
 * Nullable criteria can be left unset, and the two lists hold level and activity identifiers.
 */
#region Usings

using System;
using System.Collections.Generic;

#endregion Usings

namespace Lanrobex.Domain.Filters.Reservation
{
    public class AppointmentBaseFilter : BaseFilter
    {
        public AppointmentBaseFilter() : base() { }

        /// <summary>
        /// Runs the base copy first, then copies every property declared here. The two lists are
        /// copied by reference, so the new filter and its source share the same List instances:
        /// adding an id to one shows up in both. A null argument fails at the latest on the first
        /// property read.
        /// </summary>
        public AppointmentBaseFilter(AppointmentBaseFilter filter) : base(filter)
        {
            OrganisationId = filter.OrganisationId;
            StartDateMinValue = filter.StartDateMinValue;
            StartDateMaxValue = filter.StartDateMaxValue;
            StartDate = filter.StartDate;
            LocationId = filter.LocationId;
            OrganisationImageId = filter.OrganisationImageId;
            IsIndividual = filter.IsIndividual;
            IsReservable = filter.IsReservable;
            IsReservableByProspects = filter.IsReservableByProspects;
            IsReservableByInactiveClients = filter.IsReservableByInactiveClients;
            IsReservableByActiveClients = filter.IsReservableByActiveClients;
            LevelIds = filter.LevelIds;
            ActivityIds = filter.ActivityIds;
            Name = filter.Name;
        }

        public Guid? OrganisationId { get; set; }
        public string Name { get; set; }
        public DateTime? StartDateMinValue { get; set; }
        public DateTime? StartDateMaxValue { get; set; }
        public DateTime? StartDate { get; set; }
        public Guid? LocationId { get; set; }
        public Guid? OrganisationImageId { get; set; }
        public bool? IsIndividual { get; set; }
        public bool? IsReservable { get; set; }
        public bool? IsReservableByProspects { get; set; }
        public bool? IsReservableByInactiveClients { get; set; }
        public bool? IsReservableByActiveClients { get; set; }
        public List<Guid> LevelIds { get; set; }
        public List<Guid> ActivityIds { get; set; }
    }
}
