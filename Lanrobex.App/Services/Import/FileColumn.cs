/*
 * Names a column of the imported file and its index.
 */
namespace Lanrobex.App.Services.Import;

using System.Diagnostics;

[DebuggerDisplay("{Name}[{Index}]")]
public class FileColumn
{
    public string Name { get; set; }
    public int Index { get; set; }
}
