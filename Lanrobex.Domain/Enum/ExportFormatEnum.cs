/*
 * Export file formats: Xlsx, the default value, or Csv.
 */
namespace Lanrobex.Domain.Enum;

public enum ExportFormatEnum
{
    Xlsx,

    Csv
}
