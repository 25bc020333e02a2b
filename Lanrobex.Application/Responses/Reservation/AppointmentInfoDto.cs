/*
 * Identifies one dated occurrence of an appointment by its type, its id and the occurrence date.
 */
using System;
using Lanrobex.Domain.Enum;

namespace Lanrobex.Application.Responses.Reservation
{
    public class AppointmentInfoDto
    {
        /// <summary>
        /// Obsolete only raises a compiler warning, so deserializers can still call this; every
        /// property stays at its default.
        /// </summary>
        [Obsolete("Constructor for serialization")]
        public AppointmentInfoDto()
        {

        }

        public AppointmentInfoDto(AppointmentTypeEnum appointmentType, Guid appointmentId, DateTime instanceDate)
        {
            AppointmentType = appointmentType;
            AppointmentId = appointmentId;
            InstanceDate = instanceDate;
        }

        public AppointmentTypeEnum AppointmentType { get; set; }
        public Guid AppointmentId { get; set; }
        public DateTime InstanceDate { get; set; }
    }
}
