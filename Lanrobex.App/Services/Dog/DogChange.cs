/*
 * Bundles a dog with an optional level and photo image so they can be saved together;
 * ClearPendingChanges clears each present entity and returns the same instance so it can be passed
 * straight to a save.
 */
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Extensions;

namespace Lanrobex.App.Services.Dog;

public class DogChange
{
    public readonly DogEntity Dog;
    public readonly DogLevelEntity DogLevel;
    public readonly OrganisationImageEntity OrganisationImagePhoto;

    public DogChange(DogEntity dog, DogLevelEntity dogLevel = null, OrganisationImageEntity organisationImagePhoto = null)
    {
        // Dog is required; the level and photo may stay null and are then skipped when saving.
        Dog = dog ?? throw new ArgumentNullException(nameof(dog));
        DogLevel = dogLevel;
        OrganisationImagePhoto = organisationImagePhoto;
    }

    public DogChange ClearPendingChanges()
    {
        Dog?.ClearPendingChanges();
        DogLevel?.ClearPendingChanges();
        OrganisationImagePhoto?.ClearPendingChanges();
        return this;
    }
}
