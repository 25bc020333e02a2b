/*
 * Pending prospect reservation criteria: an optional regular appointment id, email and token
 * strings, and an optional upper bound on creation date held as a DateTimeOffset.
 */
using System;

namespace Lanrobex.Domain.Filters.Reservation;

public class ReservationPendingProspectFilter : BaseFilter
{
    #region Constructors

    public ReservationPendingProspectFilter() : base()
    {
    }

    #endregion Constructors

    #region Properties

    public Guid? RegularAppointmentId { get; set; }

    public string Email { get; set; }

    public string Token { get; set; }

    public DateTimeOffset? MaxCreationDate { get; set; }

    #endregion Properties
}
