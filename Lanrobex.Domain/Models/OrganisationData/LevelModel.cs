/*
 * Defines a named, ranked level for an organisation with an image id, plus flags that mark it as
 * the default for puppies or for adults.
 */
namespace Lanrobex.Domain.Models.OrganisationData;

public class LevelModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid OrganisationId { get; set; }
    public string Name { get; private set; }
    public int Rank { get; private set; }
    /// <summary>
    /// The two default flags are independent public setters, so one level can carry both, one or
    /// neither.
    /// </summary>
    public bool IsDefaultPuppy { get; set; }
    public bool IsDefaultAdult { get; set; }
    public Guid OrganisationImageId { get; set; }

    public LevelModel() { }

    public LevelModel(Guid id, Guid organisationId, string name, int rank, bool isDefaultPuppy, bool isDefaultAdult, Guid organisationImageId)
    {
        Id = id;
        OrganisationId = organisationId;
        Name = name;
        Rank = rank;
        IsDefaultPuppy = isDefaultPuppy;
        IsDefaultAdult = isDefaultAdult;
        OrganisationImageId = organisationImageId;
    }
}
