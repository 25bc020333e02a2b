/*
 * Wraps a dog together with its optional photo image.
 */
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.Application.Responses.Dog;

public class DogResponse
{
    [Obsolete]
    public DogResponse() { }
    public DogResponse(DogDto dog, OrganisationImageDto? dogPhoto = null)
    {
        // A null dog throws ArgumentNullException here; the photo may stay null.
        Dog = dog ?? throw new ArgumentNullException(nameof(dog));
        DogPhoto = dogPhoto;
    }

    public DogDto Dog { get; set; }
    public OrganisationImageDto? DogPhoto { get; set; }
}
