/*
 * Pairs a supported import column with the file column mapped to it.
 */
namespace Lanrobex.App.Services.Import;

using System.Diagnostics;

[DebuggerDisplay("{SupportedColumn}-{FileColumn}")]
public class AssociatedColumn
{
    public SupportedColumn SupportedColumn { get; set; }
    public FileColumn FileColumn { get; set; }
}
