/*
 * Holds column pairings alongside the full list of file columns.
 */
namespace Lanrobex.App.Services.Import;

public class AssociatedColumnsResult
{
	public List<AssociatedColumn> AssociatedColumns { get; set; }
	public List<FileColumn> AllFileColumns { get; set; }
}
