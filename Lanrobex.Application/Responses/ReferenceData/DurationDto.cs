/*
 * Reference duration, named in English and French and expressed as separate year, month and day
 * counts.
 */
namespace Lanrobex.Application.Responses.ReferenceData;

public class DurationDto : BaseDto
{
    public Guid Id { get; set; }

    public string NameEn { get; set; } = default!;

    public string NameFr { get; set; } = default!;

    public int YearCount { get; set; }

    public int MonthCount { get; set; }

    public int DayCount { get; set; }

}
