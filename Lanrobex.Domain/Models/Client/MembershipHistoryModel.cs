/*
 * Records one dated entry in a membership's history: a name, a start and optional end date, an
 * enabled value, a message, an optional reservation id and a UserId. Only IsEnabledValue and
 * UserId can change after construction.
 */
namespace Lanrobex.Domain.Models.Client;

public class MembershipHistoryModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid MembershipId { get; private set; }
    public string Name { get; private set; }
    public DateTime StartDate { get; private set; }
    /// <summary>
    /// Nullable, so an entry may have no end date.
    /// </summary>
    public DateTime? EndDate { get; private set; }
    public bool IsEnabledValue { get; set; }
    public string Message { get; private set; }
    public Guid? ReservationId { get; private set; }
    public Guid UserId { get; set; }
    /// <summary>
    /// Date is a DateTimeOffset, while StartDate and EndDate are DateTime, so only Date carries an
    /// offset.
    /// </summary>
    public DateTimeOffset Date { get; private set; }

    public MembershipHistoryModel() { }

    public MembershipHistoryModel(Guid id, Guid membershipId, string name, DateTime startDate, DateTime? endDate, bool isEnabledValue, string message, Guid? reservationId, Guid userId, DateTimeOffset date)
    {
        Id = id;
        MembershipId = membershipId;
        Name = name;
        StartDate = startDate;
        EndDate = endDate;
        IsEnabledValue = isEnabledValue;
        Message = message;
        ReservationId = reservationId;
        UserId = userId;
        Date = date;
    }
}
