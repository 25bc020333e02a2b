namespace Lanrobex.App.Views.Reservations.InsertUpdate.Shared;

public partial class _CreateReservationContentMembershipView
{
}
