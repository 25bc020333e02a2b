/*
 * View model of a dog showing its owner, its name and its current level view model, with the
 * enabled state passed to the base.
 */
namespace Lanrobex.Application.Responses.Dog;

public class DogVm : BaseVm
{
#pragma warning disable CA1051 // Do not declare visible instance fields

    /// <summary>
    /// The parameterless constructor always passes true to the base.
    /// </summary>
    [Obsolete("Ctor for deserialization.")]
    public DogVm() : base(true) { }

    public DogVm(bool isEnabled, Guid id, Guid clientIdOwner, string name, DogLevelVm currentDogLevel) : base(isEnabled)
    {
        Id = id;
        ClientIdOwner = clientIdOwner;
        Name = name;
        CurrentDogLevel = currentDogLevel;
    }
    
    public Guid Id { get; set; }
    public Guid ClientIdOwner { get; set; }
    public string Name { get; set; }
    public DogLevelVm CurrentDogLevel { get; set; }
}
