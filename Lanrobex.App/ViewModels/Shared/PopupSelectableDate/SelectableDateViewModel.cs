using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Shared.PopupSelectableDate;

/// <summary>
/// A choice of the selectable date popup: a label and its date, which the user may edit when <see cref="IsEditable"/>.
/// </summary>
public class SelectableDateViewModel : ViewModelBase
{
    public SelectableDateViewModel(string id, string label, DateTime date, bool isEditable)
    {
        Id = id;
        Label = label;
        // Held as a nullable so an editable date can be cleared. The popup's OK refuses an item
        // whose date is null.
        ValidatableDate = new ValidatableObject<DateTime?>(date);
        IsEditable = isEditable;
    }

    public string Id { get; }

    public string Label { get; }

    public ValidatableObject<DateTime?> ValidatableDate { get; }

    public bool IsEditable { get; }
}
