/*
 * Maps a stored duration entity onto a view model that carries its year, month and day counts and
 * a display name that the entity builds itself.
 */
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.ReferenceData;

public class DurationViewModel : ViewModelBase
{
    public Guid Id { get; set; }

    public string? Name { get; set; }
    public int YearCount { get; set; }
    public int MonthCount { get; set; }
    public int DayCount { get; set; }

    public DurationViewModel()
    {
    }

    /// <summary>
    /// A null entity gives null; otherwise Id and the three counts are copied one to one and the
    /// name comes from the entity's GetName.
    /// </summary>
    public static DurationViewModel? ConvertFrom(DurationEntity? durationEntity)
    {
        if (durationEntity == null) return null;
        return new DurationViewModel()
        {
            Id = durationEntity.Id,
            DayCount = durationEntity.DayCount,
            MonthCount = durationEntity.MonthCount,
            YearCount = durationEntity.YearCount,
            Name = durationEntity.GetName()
        };
    }
}
