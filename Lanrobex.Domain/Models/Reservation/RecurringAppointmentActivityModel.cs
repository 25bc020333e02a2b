namespace Lanrobex.Domain.Models.Reservation;

/// <summary>
/// Activity link for <see cref="RecurringAppointmentModel"/>.<br/>
/// It determines which kind of activity empowers the client to reserve the <see cref="RecurringAppointmentModel"/>.<br/>
/// A single select/dropdown in <c>Lanrobex.B2B</c> Front-End corresponds to a set of these activities, which are <i>logical grouped</i>.
/// </summary>
public class RecurringAppointmentActivityModel :
    BaseModel,
    IAppointmentActivityModel
{
    /// <summary>
    /// Outside the class, only RecurringAppointmentId can be reassigned after construction.
    /// </summary>
    public Guid Id { get; private set; }
    public Guid RecurringAppointmentId { get; set; }
    public Guid ActivityId { get; private set; }
    public int CostInUnit { get; private set; }

    /// <summary>
    /// Leaves every Guid as Guid.Empty and CostInUnit at zero until the values are filled in.
    /// </summary>
    public RecurringAppointmentActivityModel()
    {

    }

    public RecurringAppointmentActivityModel(Guid id, Guid recurringAppointmentId, Guid activityId, int costInUnit)
    {
        Id = id;
        RecurringAppointmentId = recurringAppointmentId;
        ActivityId = activityId;
        CostInUnit = costInUnit;
    }
}
