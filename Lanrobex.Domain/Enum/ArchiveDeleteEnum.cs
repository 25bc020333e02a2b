/*
 * Two-way choice between the Archive and Delete actions; Archive is the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum ArchiveDeleteEnum
{
    Archive,

    Delete
}
