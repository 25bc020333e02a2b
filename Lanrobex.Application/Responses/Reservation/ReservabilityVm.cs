/*
 * States whether something can be reserved. The two factories pair false with a reason and true
 * with a null reason, while the obsolete public constructor exists for deserializers.
 */
namespace Lanrobex.Application.Responses.Reservation;

public class ReservabilityVm

{
    [Obsolete("Ctor for deserialization only. Use ReservabilityVm.NotReservable(..) or ReservabilityVm.Reservable()")]
    public ReservabilityVm() { }

    private ReservabilityVm(bool isReservable, string? reasonNotReservable)
    {
        IsReservable = isReservable;
        ReasonNotReservable = reasonNotReservable;
    }


    public bool IsReservable { get; set; }
    public string? ReasonNotReservable { get; set; }

    public static ReservabilityVm NotReservable(string reason)
        => new(false, reason);

    public static ReservabilityVm Reservable()
        => new(true, null);



}
