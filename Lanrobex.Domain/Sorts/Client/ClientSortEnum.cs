/*
 * Client list orderings: by name, or by creation date ascending or descending.
 */
namespace Lanrobex.Domain.Sorts.Client;

public enum ClientSortEnum
{
    LastNameFirstName,
    CreationDate,
    CreationDate_Descending
}
