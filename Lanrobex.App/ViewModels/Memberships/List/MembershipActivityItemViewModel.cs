using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.Memberships.List;

/// <summary>
/// An activity of a membership with its remaining units (null: unlimited).
/// </summary>
public class MembershipActivityItemViewModel : ViewModelBase
{
    public Guid MembershipActivityId { get; set; }

    public string ActivityName { get; set; }

    public int? RemainingUnitCount { get; set; }

    /// <summary>
    /// Null reads as unlimited, zero or a negative count as depleted, exactly 1 takes the singular
    /// format, and any other count (e.g. 3) takes the plural one.
    /// </summary>
    public string UnitDescription => RemainingUnitCount switch
    {
        null => Resources_Strings.MembershipActivity_UnlimitedUnits,
        <= 0 => Resources_Strings.MembershipActivity_DepletedUnits,
        1 => string.Format(Resources_Strings.MembershipActivity_RemainingUnitCountFormat_Singular, RemainingUnitCount.Value),
        _ => string.Format(Resources_Strings.MembershipActivity_RemainingUnitCountFormat_Plural, RemainingUnitCount.Value)
    };

    /// <summary>
    /// Greys the activity icon out once its units are depleted.
    /// </summary>
    public double ImageSaturation => RemainingUnitCount is <= 0 ? 0 : 1;
}
