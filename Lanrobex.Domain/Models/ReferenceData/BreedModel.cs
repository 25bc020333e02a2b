/*
 * Holds reference data for one breed: origin name and country, FCINumber, names and standard
 * publication dates in English, French, German and Spanish, group, section and subsection labels,
 * acceptance and valid standard publication dates, official authentic language, status and working
 * trial. All properties are publicly settable.
 */
namespace Lanrobex.Domain.Models.ReferenceData;

public class BreedModel : BaseModel
{
    public Guid Id { get; set; }
    public string? OriginName { get; set; }
    public string? OriginCountryEn { get; set; }
    /// <summary>
    /// Apart from Id, this is the only non-nullable value, so a parameterless instance has
    /// FCINumber 0 rather than null.
    /// </summary>
    public int FCINumber { get; set; }
    public string? NameEn { get; set; }
    public DateTime? StandardPublicationDateEn { get; set; }
    public string? NameFr { get; set; }
    public DateTime? StandardPublicationDateFr { get; set; }
    public string? NameDe { get; set; }
    public DateTime? StandardPublicationDateDe { get; set; }
    public string? NameEs { get; set; }
    public DateTime? StandardPublicationDateEs { get; set; }
    public string? GroupLabelEn { get; set; }
    public string? SectionLabelEn { get; set; }
    public string? SubSectionLabelEn { get; set; }
    public DateTime? DefinitiveAcceptanceDate { get; set; }
    public string? OfficialAuthenticLanguage { get; set; }
    /// <summary>
    /// Kept separate from the four per-language publication dates, and nothing here derives it from
    /// them.
    /// </summary>
    public DateTime? ValidStandardPublicationDate { get; set; }
    public string? BreedStatusEn { get; set; }
    public string? WorkingTrialEn { get; set; }

    public BreedModel() { }

    /// <summary>
    /// Assigns all 20 arguments one to one without checks. Each language name is paired with its
    /// own publication date, and either one may be null independently.
    /// </summary>
    public BreedModel(Guid id, string? originName, string? originCountryEn, int fCINumber, string? nameEn, DateTime? standardPublicationDateEn, string? nameFr, DateTime? standardPublicationDateFr, string? nameDe, DateTime? standardPublicationDateDe, string? nameEs, DateTime? standardPublicationDateEs, string? groupLabelEn, string? sectionLabelEn, string? subSectionLabelEn, DateTime? definitiveAcceptanceDate, string? officialAuthenticLanguage, DateTime? validStandardPublicationDate, string? breedStatusEn, string? workingTrialEn)
    {
        Id = id;
        OriginName = originName;
        OriginCountryEn = originCountryEn;
        FCINumber = fCINumber;
        NameEn = nameEn;
        StandardPublicationDateEn = standardPublicationDateEn;
        NameFr = nameFr;
        StandardPublicationDateFr = standardPublicationDateFr;
        NameDe = nameDe;
        StandardPublicationDateDe = standardPublicationDateDe;
        NameEs = nameEs;
        StandardPublicationDateEs = standardPublicationDateEs;
        GroupLabelEn = groupLabelEn;
        SectionLabelEn = sectionLabelEn;
        SubSectionLabelEn = subSectionLabelEn;
        DefinitiveAcceptanceDate = definitiveAcceptanceDate;
        OfficialAuthenticLanguage = officialAuthenticLanguage;
        ValidStandardPublicationDate = validStandardPublicationDate;
        BreedStatusEn = breedStatusEn;
        WorkingTrialEn = workingTrialEn;
    }
}
