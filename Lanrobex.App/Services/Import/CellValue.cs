/*
 * Carries one cell's display text with its row number and the associated column it belongs to.
 */
namespace Lanrobex.App.Services.Import;

public class CellValue
{
	public CellValue(int row, AssociatedColumn column, string displayText)
	{
		Row = row;
		Column = column;
		DisplayText = displayText;
	}

	public int Row { get; set; }
	public AssociatedColumn Column { get; set; }
	public string DisplayText { get; set; }
}
