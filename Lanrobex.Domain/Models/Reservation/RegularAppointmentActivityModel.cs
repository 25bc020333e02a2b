namespace Lanrobex.Domain.Models.Reservation;

/// <summary>
/// Activity link for <see cref="RegularAppointmentModel"/>.<br/>
/// It determines which kind of activity empowers the client to reserve the <see cref="RegularAppointmentModel"/>.<br/>
/// A single select/dropdown in <c>Lanrobex.B2B</c> Front-End corresponds to a set of these activities, which are <i>logical grouped</i>.
/// </summary>
public class RegularAppointmentActivityModel :
    BaseModel,
    IAppointmentActivityModel
{
    public Guid Id { get; private set; }
    public Guid RegularAppointmentId { get; set; }
    /// <summary>
    /// Unlike RecurringAppointmentActivityModel, ActivityId and CostInUnit are publicly settable
    /// here, so the link can be edited after construction. Only Id stays fixed.
    /// </summary>
    public Guid ActivityId { get; set; }
    public int CostInUnit { get; set; }

    public RegularAppointmentActivityModel()
    {

    }

    public RegularAppointmentActivityModel(Guid id, Guid regularAppointmentId, Guid activityId, int costInUnit)
    {
        Id = id;
        RegularAppointmentId = regularAppointmentId;
        ActivityId = activityId;
        CostInUnit = costInUnit;
    }
}
