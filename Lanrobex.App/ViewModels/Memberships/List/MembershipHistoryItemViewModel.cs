using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Responses.Client;

namespace Lanrobex.App.ViewModels.Memberships.List;

/// <summary>
/// An entry of a membership's server history: its date, its message and the changes it made.
/// </summary>
public class MembershipHistoryItemViewModel : ViewModelBase
{
    public Guid MembershipHistoryId { get; set; }

    public DateTime Date { get; set; }

    public string Message { get; set; }

    /// <summary>
    /// One ChangeDescription per change the entry made. The list is shown as set, without sorting.
    /// </summary>
    public List<ChangeDescription> ChangesDescriptions { get; set; }
}
