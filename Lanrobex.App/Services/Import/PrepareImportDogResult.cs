/*
 * Holds the outcome of preparing one dog: a warning, the dog entity, whether it is new, and a new
 * level entity. PrepareImportResult.AddDogResults sends the dog and its level to create or update
 * lists based on IsNewDog and on whether the client is new.
 */
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.Services.Import.Types;

namespace Lanrobex.App.Services.Import;

public class PrepareImportDogResult
{
    public PrepareImportDogResult(bool success, ErrorWarning warning, DogEntity dog, bool isNewDog,
        DogLevelEntity newDogLevel, IEnumerable<DogEntity> ignoredDogs = null)
    {
        Success = success;
        ErrorWarning = warning;
        Dog = dog;
        IsNewDog = isNewDog;
        NewDogLevel = newDogLevel;
        // Defaults to an empty list because AddDogResults runs SelectMany over it, and SelectMany
        // throws on a null inner sequence.
        IgnoredDogs = ignoredDogs ?? new List<DogEntity>();
    }

    public bool Success { get; }
    public ErrorWarning ErrorWarning { get; set; }
    public DogEntity Dog { get; set; }
    public bool IsNewDog { get; set; }
    public DogLevelEntity NewDogLevel { get; set; }
    public IEnumerable<DogEntity> IgnoredDogs { get; }
}
