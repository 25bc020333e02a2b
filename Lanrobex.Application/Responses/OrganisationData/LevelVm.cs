/*
 * View model of a level reduced to id, name and rank. The parameterless constructor is marked
 * obsolete, so calling it from code produces a warning.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class LevelVm
{
    [Obsolete("Ctor for deserialization.")]
    public LevelVm() { }

    public LevelVm(Guid id, string name, int rank)
    {
        Id = id;
        Name = name;
        Rank = rank;

    }

#pragma warning disable CA1051 // Do not declare visible instance fields
   
    public Guid Id { get; set; }
    public string Name { get; set; }
    public int Rank { get; set; }

}
