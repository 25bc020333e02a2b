/*
 * View model of a reservation that combines the dog and appointment view models with cost, price
 * and cancelation state. The full constructor copies each argument into its property and passes
 * isEnabled to the base.
 */
using Lanrobex.Application.Responses.Dog;

namespace Lanrobex.Application.Responses.Reservation;

public class ReservationVm : BaseVm
{
    /// <summary>
    /// Starts enabled and leaves RegularAppointment null.
    /// </summary>
    public ReservationVm() : base(true) { }
    public ReservationVm(
       bool isEnabled,
       Guid id,
       Guid clientId,
       DogVm? dog,
       AppointmentVm regularAppointment,
       DateTimeOffset reservationDate,
      int costInUnit,
      decimal? price,
      bool isCanceled,
      string? cancelationMessage,
      bool isCancelable,
      string? reasonNotCancelable) : base(isEnabled)
    {
        Id = id;
        ClientId = clientId;

        Dog = dog;

        RegularAppointment = regularAppointment;

        ReservationDate = reservationDate;
        CostInUnit = costInUnit;
        Price = price;
        IsCanceled = isCanceled;
        CancelationMessage = cancelationMessage;

        IsCancelable = isCancelable;
        ReasonNotCancelable = reasonNotCancelable;

    }

    public Guid Id { get; set; }
    public Guid ClientId { get; set; }

    /// <summary>
    /// Dog is nullable, matching the optional DogId on ReservationDto.
    /// </summary>
    public DogVm? Dog { get; set; }

    public AppointmentVm RegularAppointment { get; set; }

    public DateTimeOffset ReservationDate { get; set; }
    public int CostInUnit { get; set; }

    public decimal? Price { get; set; }
    public bool IsCanceled { get; set; }
    public string? CancelationMessage { get; set; }

    /// <summary>
    /// IsCancelable and ReasonNotCancelable are supplied by the caller, separately from IsCanceled.
    /// </summary>
    public bool IsCancelable { get; set; }
    public string? ReasonNotCancelable { get; set; }
}
