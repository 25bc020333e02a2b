/*
 * Records that a dog obtained a level on a given date.
 */
namespace Lanrobex.Application.Responses.Dog;

public class DogLevelDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid DogId { get; set; }
    public Guid LevelId { get; set; }
    public DateTime ObtainedDate { get; set; }

}
