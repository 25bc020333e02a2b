using Lanrobex.Domain.Enum;

namespace Lanrobex.App.Extensions;

/// <summary>
/// Helpers to write values into the SQL statements of the DAOs.
/// </summary>
public static class SqlExtensions
{
    // sqlite stores booleans as 0/1
    public static string ToSqlValue(this bool value)
    {
        return value ? "1" : "0";
    }

    // Escapes the quotes of a text written inside a SQL string literal ('...')
    public static string SanitizeSqlStringLiteral(this string value)
    {
        // Null is written as '' and not as SQL NULL. "it's" gives "it''s".
        return value?.Replace("'", "''") ?? string.Empty;
    }

    // CASE column WHEN value THEN 'label' ... END : the enum columns are stored as integers by sqlite-net
    public static string ToSqlCaseWhen<TEnum>(this string column, Func<TEnum, string> getLabel) where TEnum : struct, System.Enum
    {
        var whens = System.Enum.GetValues<TEnum>()
            .Select(value => $"WHEN {Convert.ToInt32(value)} THEN '{getLabel(value).SanitizeSqlStringLiteral()}'");

        return $"(CASE {column} {string.Join(" ", whens)} ELSE NULL END)";
    }

    // Reference of an entity in the export/import files: the first block of its Guid, upper case (see ToImportId)
    public static string ToSqlImportId(this string idColumn)
    {
        // substr is 1-based, so this takes the first 8 characters. It must match ToImportId.
        return $"upper(substr({idColumn}, 1, 8))";
    }

    public static string ToImportId(this Guid id)
    {
        // The "D" format starts with the first 8 hex digits, e.g. "1a2b3c4d-..." gives "1A2B3C4D".
        return id.ToString("D").Substring(0, 8).ToUpperInvariant();
    }
}
