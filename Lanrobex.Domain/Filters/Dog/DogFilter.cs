/*
 * Dog query filter: owner and organisation, gender and level lists, a birth-date range, and a
 * per-client dog count cap.
 */
using Lanrobex.Domain.Enum;
using System;
using System.Collections.Generic;

namespace Lanrobex.Domain.Filters.Dog;

public class DogFilter : BaseFilter
{
    public Guid? OrganisationId { get; set; }
    public Guid? ClientIdOwner { get; set; }
    /// <summary>
    /// The element type is nullable, so the list can hold null next to real genders.
    /// </summary>
    public List<GenderEnum?> Genders { get; set; }
    public List<Guid> LevelIds { get; set; }
    public DateTime? BirthDateMinValue { get; set; }
    public DateTime? BirthDateMaxValue { get; set; }
    public int? MaxDogCountByClientId { get; set; }
}
