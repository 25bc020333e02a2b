/*
 * View model naming a dog's level, holding both its own id and the level id together with the
 * level's display name.
 */
namespace Lanrobex.Application.Responses.Dog;

public class DogLevelVm
{
#pragma warning disable CA1051 // Do not declare visible instance fields

    [Obsolete("Ctor for deserialization.")]
    public DogLevelVm() { }
    public DogLevelVm(Guid id, Guid levelId, string levelName)
    {
        Id = id;
        LevelId = levelId;
        LevelName = levelName;
    }
    
    public Guid Id { get; set; }
    public Guid LevelId { get; set; }
    public string LevelName { get; set; }
}
