/*
 * Carries the outcome of the reservation wizard back to its caller: an OK or Cancel flag and,
 * after a successful save, the created reservation.
 */
using Lanrobex.Application.Responses.Reservation;
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.ViewModels.Reservations.InsertUpdate.ForExistingAppointment;

public class CreateReservationResult
{
    public ReservationDto? Response;
    public OKCancelEnum OkCancel= OKCancelEnum.Cancel;

    public CreateReservationResult(OKCancelEnum okCancel, ReservationDto? response = null)
    {
        OkCancel = okCancel;
        Response = response;
    }
}
