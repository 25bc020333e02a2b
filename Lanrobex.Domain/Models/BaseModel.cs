/*
 * Abstract base for the domain models that carries enabled and deleted flags with their
 * timestamps, a row version, and creation and modification audit fields.
 */
namespace Lanrobex.Domain.Models;

public abstract class BaseModel
{
    public BaseModel()
    {
        // A new instance starts enabled and not deleted, with both flag dates set to the current
        // UTC instant.
        IsEnabled = true;
        IsEnabledDate = DateTimeOffset.UtcNow;
        IsDeleted = false;
        IsDeletedDate = DateTimeOffset.UtcNow;
    }
    
    public bool IsEnabled { get; set; }
    public DateTimeOffset IsEnabledDate { get; set; }
    public bool IsDeleted { get; set; }
    public DateTimeOffset IsDeletedDate { get; set; }
    public string RowVersion { get; set; } = default!;
    public Guid CreationUserId { get; set; }
    public DateTimeOffset CreationDate { get; set; }
    public Guid ModificationUserId { get; set; }
    public DateTimeOffset ModificationDate { get; set; }
}
