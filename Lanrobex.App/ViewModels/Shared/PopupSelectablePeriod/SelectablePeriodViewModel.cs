using Lanrobex.App.ViewModels.Shared.PopupSelectableDate;

namespace Lanrobex.App.ViewModels.Shared.PopupSelectablePeriod;

/// <summary>
/// A period choice ("this week", "since 1 month"...): from its date until today. Chosen with the selectable date popup.
/// </summary>
public class SelectablePeriodViewModel : SelectableDateViewModel
{
    public SelectablePeriodViewModel(string id, string label, DateTime startDate, bool isEditable)
        : base(id, label, startDate, isEditable)
    {
    }

    /// <summary>
    /// Falls back to today when the date was cleared.
    /// </summary>
    public DateTime StartDate => ValidatableDate.Value ?? DateTime.Today;

    /// <summary>
    /// Midnight starting tomorrow, an exclusive end that takes in all of today, whatever the time
    /// now.
    /// </summary>
    public DateTime EndDate => DateTime.Today.AddDays(1);
}
