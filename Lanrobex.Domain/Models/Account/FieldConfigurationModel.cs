/*
 * Says, for one table and column, whether a field is visible and whether it is locked.
 * OrganisationId is nullable, so a record may carry no organisation.
 */
namespace Lanrobex.Domain.Models.Account;

public class FieldConfigurationModel : BaseModel
{
    public Guid Id { get; set; }
    public Guid? OrganisationId { get; set; }
    /// <summary>
    /// The null! initialisers let the parameterless constructor compile without values, so both
    /// names stay null until they are assigned.
    /// </summary>
    public string TableName { get; set; } = null!;
    public string ColumnName { get; set; } = null!;
    public bool IsVisible { get; set; }
    public bool IsLocked { get; set; }

    public FieldConfigurationModel() { }

    public FieldConfigurationModel(Guid id, Guid? organisationId, string tableName, string columnName, bool isVisible, bool isLocked)
    {
        Id = id;
        OrganisationId = organisationId;
        TableName = tableName;
        ColumnName = columnName;
        IsVisible = isVisible;
        IsLocked = isLocked;
    }
}
