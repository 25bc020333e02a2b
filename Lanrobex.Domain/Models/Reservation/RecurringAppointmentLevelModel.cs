namespace Lanrobex.Domain.Models.Reservation
{
    /// <summary>
    /// Level link for <see cref="RecurringAppointmentModel"/>.<br/>
    /// It determines which level empowers the client to reserve the <see cref="RecurringAppointmentModel"/>.
    /// </summary>
    public class RecurringAppointmentLevelModel:BaseModel
    {
        public Guid Id { get; private set; }
        public Guid RecurringAppointmentId { get; set; }
        public Guid LevelId { get; private set; }

        /// <summary>
        /// Leaves Id, RecurringAppointmentId and LevelId as Guid.Empty. Afterwards, only
        /// RecurringAppointmentId can be assigned from outside.
        /// </summary>
        public RecurringAppointmentLevelModel()
        {
        }

        public RecurringAppointmentLevelModel(Guid id, Guid recurringAppointmentId, Guid levelId)
        {
            Id = id;
            RecurringAppointmentId = recurringAppointmentId;
            LevelId = levelId;
        }
    }
}
