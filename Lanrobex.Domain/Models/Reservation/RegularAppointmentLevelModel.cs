namespace Lanrobex.Domain.Models.Reservation;

/// <summary>
/// Level link for <see cref="RegularAppointmentModel"/>.<br/>
/// It determines which level empowers the client to reserve the <see cref="RegularAppointmentModel"/>.
/// </summary>
public class RegularAppointmentLevelModel :
    BaseModel
{
    /// <summary>
    /// All three identifiers are publicly settable, unlike the recurring level link, whose Id and
    /// LevelId are fixed at construction.
    /// </summary>
    public Guid Id { get; set; }
    public Guid RegularAppointmentId { get; set; }
    public Guid LevelId { get; set; }

    public RegularAppointmentLevelModel()
    {

    }

    public RegularAppointmentLevelModel(Guid id, Guid regularAppointmentId, Guid levelId)
    {
        Id = id;
        RegularAppointmentId = regularAppointmentId;
        LevelId = levelId;
    }
}
