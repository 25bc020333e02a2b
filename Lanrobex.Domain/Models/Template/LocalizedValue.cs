/*
 * Holds one culture name with its text value for NamedLocalizedValue to search.
 */
using System.Diagnostics;

namespace Lanrobex.Domain.Models.Template;

[DebuggerDisplay("{Culture}-{Value}")]
public class LocalizedValue
{
    public string Culture { get; set; } = default!;

    public string Value { get; set; } = default!;
}
