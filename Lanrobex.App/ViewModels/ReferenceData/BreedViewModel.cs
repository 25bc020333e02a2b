using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Resources;

namespace Lanrobex.App.ViewModels.ReferenceData;

public class BreedViewModel : ViewModelBase
{
    public Guid Id { get; set; }

    /// <summary>
    /// Country origin of the breed (not associated to a specific language)
    /// </summary>
    public string? OriginName { get; set; }
    
    /// <summary>
    /// Name appropriate for the culture language
    /// </summary>
    public string? Name { get; set; }
    
    public BreedViewModel()
    {
    }

    public static BreedViewModel? ConvertFrom(BreedEntity? breedEntity)
    {
        if (breedEntity == null) return null;
        // Name follows the current culture: only "fr" selects NameFr, and every other culture
        // falls back to NameEn. A null entity yields null rather than an empty view model.
        return new BreedViewModel()
        {
            Id = breedEntity.Id,
            OriginName = breedEntity.OriginName,
            Name = Resources_Strings.CultureName == "fr" ? breedEntity.NameFr : breedEntity.NameEn
        };
    }
}
