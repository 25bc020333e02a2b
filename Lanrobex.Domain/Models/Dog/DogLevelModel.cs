/*
 * Records that a dog obtained a level on a given date. Only DogId and LevelId can be reassigned,
 * and the Obsolete parameterless constructor is reserved for a mapper.
 */
namespace Lanrobex.Domain.Models.Dog;

public class DogLevelModel : BaseModel
{
    public Guid Id { get; private set; }
    public Guid DogId { get; set; }
    public Guid LevelId { get; set; }
    public DateTime ObtainedDate { get; private set; }
    
    [Obsolete("Constructor for mapper")]
    public DogLevelModel() { }

    public DogLevelModel(Guid id, Guid dogId, Guid levelId, DateTime obtainedDate)
    {
        Id = id;
        DogId = dogId;
        LevelId = levelId;
        ObtainedDate = obtainedDate;
    }

}
