/*
 * Base for data transfer objects, giving each one an enabled flag, a deleted flag and a creation
 * timestamp with offset.
 */
using System;

namespace Lanrobex.Application.Responses;

/// <summary>
/// Represents a base Data transfer object (DTO)
/// </summary>
#nullable disable
public class BaseDto
{
    /// <summary>
    /// Leaves both flags false and CreationDate at default(DateTimeOffset), for object initializers
    /// and serializers.
    /// </summary>
    public BaseDto() { }

    public BaseDto(bool isEnabled, bool isDeleted, DateTimeOffset creationDate)
    {
        IsEnabled = isEnabled;
        IsDeleted = isDeleted;
        CreationDate = creationDate;
    }

    public bool IsEnabled { get; set; }
    public bool IsDeleted { get; set; }
    public DateTimeOffset CreationDate { get; set; }
}
