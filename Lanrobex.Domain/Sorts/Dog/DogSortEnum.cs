/*
 * The orders a dog list can be sorted in: by name ascending, or by creation date descending.
 */
namespace Lanrobex.Domain.Sorts.Dog;

public enum DogSortEnum
{
    NameAsc,
    CreationDate_Descending
}
