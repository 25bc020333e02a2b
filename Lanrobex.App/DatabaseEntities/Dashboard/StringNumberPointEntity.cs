/*
 * Represents one point of a category-based series: a text category and a count. It can be created
 * through the Obsolete-marked parameterless constructor or directly with both values.
 */
using System.Diagnostics;

namespace Lanrobex.App.DatabaseEntities.Dashboard;

[DebuggerDisplay("{PeriodStartDate} {Count}")]
public class StringNumberPointEntity
{
    [Obsolete("Constructor for SQL")]
    public StringNumberPointEntity()
    {
    }

    public StringNumberPointEntity(string category, int count)
    {
        Category = category;
        Count = count;
    }


    public string Category { get; set; }
    public int Count { get; set; }
}
