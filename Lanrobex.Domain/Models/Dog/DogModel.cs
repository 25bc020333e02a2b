/*
 * Holds a dog's profile under its owning client: name, birth date, current level, breeds,
 * neutering, vaccine and license checks, veterinary name, photo, behaviour flags and comments. The
 * owner, gender, origin, current level and both breed ids have public setters. The other
 * properties are fixed by the full constructor.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Dog;

public class DogModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid ClientIdOwner { get; set; }
    public GenderEnum? GenderEnum { get; set; }
    public OriginEnum? OriginEnum { get; set; }
    public string Name { get; private set; }
    public DateTime? BirthDate { get; private set; }
    public Guid CurrentDogLevelId { get; set; }
    /// <summary>
    /// Nullable, so null is a third value distinct from both true and false.
    /// </summary>
    public bool? IsNeutered { get; private set; }
    public bool VaccineChecked { get; private set; }
    public bool LicenseChecked { get; private set; }
    public string VeterinaryName { get; private set; }
    public Guid? BreedId { get; set; }
    /// <summary>
    /// A second optional breed id alongside BreedId. Either one can be null independently of the
    /// other.
    /// </summary>
    public Guid? BreedIdSecondary { get; set; }
    public Guid? OrganisationImageIdPhoto { get; private set; }
    public bool AggressiveConspecific { get; private set; }
    public bool AggressiveHuman { get; private set; }
    public bool Reactive { get; private set; }
    public bool Fearful { get; private set; }
    public bool WorkWithMuzzle { get; private set; }
    public string GeneralComment { get; private set; }
    public string BehaviorComment { get; private set; }
    
    /// <summary>
    /// Marked Obsolete and reserved for a mapper. It leaves Name, VeterinaryName and both comments
    /// null, and every Guid and bool at its default.
    /// </summary>
    [Obsolete("Constructor for mapper")]
    public DogModel() { }
    
    /// <summary>
    /// Copies all 21 arguments into their properties one to one, with no validation or derived
    /// values.
    /// </summary>
    public DogModel(Guid id, Guid clientIdOwner, GenderEnum? genderEnum, OriginEnum? originEnum, string name, DateTime? birthDate, Guid currentDogLevelId, bool? isNeutered, bool vaccineChecked, bool licenseChecked, string veterinaryName, Guid? breedId, Guid? breedIdSecondary, Guid? organisationImageIdPhoto, bool aggressiveConspecific, bool aggressiveHuman, bool reactive, bool fearful, bool workWithMuzzle, string generalComment, string behaviorComment)
    {
        Id = id;
        ClientIdOwner = clientIdOwner;
        GenderEnum = genderEnum;
        OriginEnum = originEnum;
        Name = name;
        BirthDate = birthDate;
        CurrentDogLevelId = currentDogLevelId;
        IsNeutered = isNeutered;
        VaccineChecked = vaccineChecked;
        LicenseChecked = licenseChecked;
        VeterinaryName = veterinaryName;
        BreedId = breedId;
        BreedIdSecondary = breedIdSecondary;
        OrganisationImageIdPhoto = organisationImageIdPhoto;
        AggressiveConspecific = aggressiveConspecific;
        AggressiveHuman = aggressiveHuman;
        Reactive = reactive;
        Fearful = fearful;
        WorkWithMuzzle = workWithMuzzle;
        GeneralComment = generalComment;
        BehaviorComment = behaviorComment;
    }

}
