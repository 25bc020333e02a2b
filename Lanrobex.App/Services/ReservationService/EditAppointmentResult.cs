/*
 * Records the outcome of an edit: ActionPerformed starts as Unchanged, and ChangeResult replaces
 * both values together.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Services.ReservationService
{
    public class EditAppointmentResult
    {
        public ContentActionExEnum ActionPerformed { get; private set; } = ContentActionExEnum.Unchanged;
        public List<EditAppointmentData> InsertedOrUpdatedData { get; private set; }

        public void ChangeResult(ContentActionExEnum actionPerformed, List<EditAppointmentData> insertedOrUpdatedData)
        {
            ActionPerformed = actionPerformed;
            InsertedOrUpdatedData = insertedOrUpdatedData;
        }

        /// <summary>
        /// The earliest StartDateTime wins; on a tie a Regular entry comes first, because the true
        /// key sorts first in descending order. First throws on an empty list, and a null list also
        /// throws.
        /// </summary>
        public EditAppointmentData GetOldestInsertedOrUpdatedData()
        {
            return InsertedOrUpdatedData.OrderBy(o => o.StartDateTime).ThenByDescending(o => o.AppointmentType == AppointmentTypeEnum.Regular).First();
        }
    }
}
