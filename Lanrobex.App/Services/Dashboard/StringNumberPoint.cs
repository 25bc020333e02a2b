/*
 * A chart point that pairs a category label with a count.
 */
using System.Diagnostics;

namespace Lanrobex.App.Services.Dashboard;

[DebuggerDisplay("{Category} {Count}")]
public class StringNumberPoint(string category, int count)
{
    public string Category { get; set; } = category;

    public int Count { get; set; } = count;
}
