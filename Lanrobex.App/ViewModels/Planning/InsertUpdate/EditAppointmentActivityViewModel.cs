using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Planning.InsertUpdate;

/// <summary>
/// An activity of the organisation that an appointment may consume, with its cost in units.
/// </summary>
public class EditAppointmentActivityViewModel : ViewModelBase
{
    private bool isChecked;
    private int costInUnit = 1;

    /// <summary>
    /// Fields are set directly, so construction raises no PropertyChanged, and the parent attaches
    /// its IsChecked handler only after building each item. The caller passes 1 as the cost when
    /// the activity is unchecked.
    /// </summary>
    public EditAppointmentActivityViewModel(Guid activityId, string activityDescription, bool isChecked, int costInUnit)
    {
        ActivityId = activityId;
        ActivityDescription = activityDescription;
        this.isChecked = isChecked;
        this.costInUnit = costInUnit;
    }

    /// <summary>
    /// Id of the appointment activity when the appointment already consumes this activity.
    /// </summary>
    public Guid? Id { get; set; }

    public Guid ActivityId { get; }

    public string ActivityDescription { get; }

    public bool IsChecked
    {
        get => isChecked;
        set => SetProperty(ref isChecked, value);
    }

    public int CostInUnit
    {
        get => costInUnit;
        set => SetProperty(ref costInUnit, value);
    }
}
