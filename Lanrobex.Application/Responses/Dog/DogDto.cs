/*
 * Carries a dog's owner, profile, health checks, breed references, photo reference and behaviour
 * flags. Name is the only validated field, using a resource-backed label and error text.
 */
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.Dog;

public class DogDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid ClientIdOwner { get; set; }

    public GenderEnum? GenderEnum { get; set; }
    public OriginEnum? OriginEnum { get; set; }

    [Display(Name = nameof(Resources_Strings.FieldLabel_Dogs_Name), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string Name { get; set; }
    public DateTime? BirthDate { get; set; }
    /// <summary>
    /// CurrentDogLevelId is non-nullable, unlike the breed and photo ids, so it cannot express an
    /// absent level.
    /// </summary>
    public Guid CurrentDogLevelId { get; set; }
    /// <summary>
    /// IsNeutered is nullable, so "unknown" stays distinct from false, unlike the other flags.
    /// </summary>
    public bool? IsNeutered { get; set; }
    public bool VaccineChecked { get; set; }
    public bool LicenseChecked { get; set; }
    public string? VeterinaryName { get; set; }

    /// <summary>
    /// Breed can be found in Breeds refence data table.
    /// </summary>
    public Guid? BreedId { get; set; }
    /// <summary>
    /// A second, optional breed id alongside BreedId.
    /// </summary>
    public Guid? BreedIdSecondary { get; set; }
    public Guid? OrganisationImageIdPhoto { get; set; }
    /// <summary>
    /// These behaviour flags are plain bools and default to false when not set.
    /// </summary>
    public bool AggressiveConspecific { get; set; }
    public bool AggressiveHuman { get; set; }
    public bool Reactive { get; set; }
    public bool Fearful { get; set; }
    public bool WorkWithMuzzle { get; set; }
    public string? GeneralComment { get; set; }
    public string? BehaviorComment { get; set; }

}
