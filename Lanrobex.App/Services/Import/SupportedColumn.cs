/*
 * Describes one column that an import accepts: its label, an optional category, the expected value
 * type, and whether it is required and whether it may be empty. Every shorter constructor chains
 * into the five-argument one. The defaults are string for the type, null for the category, not
 * required, and nullable.
 */
using System.Diagnostics;

namespace Lanrobex.App.Services.Import;

/// <summary>
/// The debugger shows a value such as Dog-Name, without the spaces that FullName inserts.
/// </summary>
[DebuggerDisplay("{CategoryName}-{FieldLabel}")]
public class SupportedColumn
{
    public bool IsRequired { get; set; }
    public bool IsNullable { get; set; }

    public string CategoryName { get; set; }

    public string FieldLabel { get; set; }

    public string FullName => GetFullName(CategoryName, FieldLabel);

    /// <summary>
    /// Example: ("Dog", "Name") gives "Dog - Name", while a null or empty category gives just
    /// "Name".
    /// </summary>
    public static string GetFullName(string categoryName, string fieldLabel)
    {
        return string.IsNullOrEmpty(categoryName) ? fieldLabel : $"{categoryName} - {fieldLabel}";
    }

    public Type ColumnType { get; set; }

    /// <summary>
    /// The field label comes first and the category second, the reverse of how FullName and the
    /// debugger display order them.
    /// </summary>
    public SupportedColumn(string fieldLabel, bool isRequired = false, bool isNullable = true)
        : this(fieldLabel, (string)null, typeof(string), isRequired, isNullable)
    {
    }

    public SupportedColumn(string fieldLabel, Type columnType, bool isRequired = false, bool isNullable = true)
        : this(fieldLabel, (string)null, columnType, isRequired, isNullable)
    {
    }

    public SupportedColumn(string fieldLabel, string categoryName, bool isRequired = false, bool isNullable = true)
        : this(fieldLabel, categoryName, typeof(string), isRequired, isNullable)
    {
    }

    public SupportedColumn(string fieldLabel, string categoryName, Type columnType, bool isRequired = false, bool isNullable = true)
    {
        CategoryName = categoryName;
        FieldLabel = fieldLabel;
        ColumnType = columnType;
        IsRequired = isRequired;
        IsNullable = isNullable;
    }
}
