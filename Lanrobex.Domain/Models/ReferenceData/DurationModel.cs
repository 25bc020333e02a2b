/*
 * Describes a duration by English and French names and separate year, month and day counts.
 * Nothing here normalises the counts, so 0 years and 12 months stays as given.
 */
namespace Lanrobex.Domain.Models.ReferenceData;

public class DurationModel : BaseModel
{
    public Guid Id { get; set; }
    public string? NameEn { get; set; }
    public string? NameFr { get; set; }
    public int YearCount { get; set; }
    public int MonthCount { get; set; }
    public int DayCount { get; set; }
    
    public DurationModel() { }
    
    public DurationModel(Guid id, string? nameEn, string? nameFr, int yearCount, int monthCount, int dayCount)
    {
        Id = id;
        NameEn = nameEn;
        NameFr = nameFr;
        YearCount = yearCount;
        MonthCount = monthCount;
        DayCount = dayCount;
    }
}
