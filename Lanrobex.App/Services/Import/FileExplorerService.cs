namespace Lanrobex.App.Services.Import;

using Syncfusion.XlsIO;
using System.Collections.ObjectModel;

public class FileExplorerService
{
    public List<AssociatedColumn> AssociatedColumns { get; }

    /// <summary>
    /// The list is kept by reference. The name and category caches are built from it on first use,
    /// so later changes to it are not picked up.
    /// </summary>
    public FileExplorerService(List<AssociatedColumn> associatedColumns)
    {
        if (associatedColumns == null)
            throw new ArgumentNullException(nameof(associatedColumns));

        this.AssociatedColumns = associatedColumns;
    }

    List<string> associatedOptionalCategoryNames;

    /// <summary>
    /// Computed once on first access. It takes only columns with a non-empty category and a file
    /// column, with duplicates removed. It uses the same filter as
    /// CreateUsedAssociatedColumnsByCategoryBuffer, so these names match that dictionary's keys.
    /// </summary>
    public List<string> AssociatedOptionalCategoryNames => this.associatedOptionalCategoryNames ?? (this.associatedOptionalCategoryNames = this.AssociatedColumns.Where(associatedColumn => !string.IsNullOrEmpty(associatedColumn.SupportedColumn.CategoryName) && associatedColumn.FileColumn != null).Select(o => o.SupportedColumn.CategoryName).Distinct().ToList());

	/// <summary>
	/// The prefix includes a trailing space, so a category named exactly the prefix does not match.
	/// The list is rebuilt on every access.
	/// </summary>
	public List<string> AssociatedOptionalDogCategoryNames => AssociatedOptionalCategoryNames.Where(categoryName => categoryName.StartsWith(Application.Resources.Resources_Strings.Generic_Dog + " ")).ToList();

	public List<string> AssociatedOptionalMembershipCategoryNames => AssociatedOptionalCategoryNames.Where(categoryName => categoryName.StartsWith(Application.Resources.Resources_Strings.Generic_Membership + " ")).ToList();

	/// <summary>
	/// A shared cache for both lookup methods, built once by whichever runs first.
	/// </summary>
	Dictionary<string, List<AssociatedColumn>> associatedColumnsByCategory;

    public List<AssociatedColumn> GetUsedAssociatedColumnsByCategory(string categoryName)
    {
        ArgumentNullException.ThrowIfNull(categoryName);

        if (this.associatedColumnsByCategory == null)
        {
            this.associatedColumnsByCategory = CreateUsedAssociatedColumnsByCategoryBuffer();
        }

        // A known category returns the cached list itself; an unknown one gets a new empty list.
        if (this.associatedColumnsByCategory.ContainsKey(categoryName))
        {
            return this.associatedColumnsByCategory[categoryName];
        }
        return new List<AssociatedColumn>();
    }

    public ReadOnlyDictionary<string, List<AssociatedColumn>> GetUsedAssociatedColumnsByAnyCategory()
    {
        if (this.associatedColumnsByCategory == null)
        {
            // Affectation buffer une seule fois
            this.associatedColumnsByCategory = CreateUsedAssociatedColumnsByCategoryBuffer();
        }

        // Only the dictionary is read-only; the lists inside are the cached instances.
        return this.associatedColumnsByCategory.AsReadOnly(); 
    }

    private Dictionary<string, List<AssociatedColumn>> CreateUsedAssociatedColumnsByCategoryBuffer()
    {
        Dictionary<string, List<AssociatedColumn>> associatedColumnsByCategory = new();

        foreach (AssociatedColumn associatedColumn in this.AssociatedColumns.Where(o => !string.IsNullOrEmpty(o.SupportedColumn.CategoryName) && o.FileColumn != null))
        {
            if (!associatedColumnsByCategory.ContainsKey(associatedColumn.SupportedColumn.CategoryName))
            {
                associatedColumnsByCategory.Add(associatedColumn.SupportedColumn.CategoryName, new List<AssociatedColumn>());
            }
            associatedColumnsByCategory[associatedColumn.SupportedColumn.CategoryName].Add(associatedColumn);
        }

        return associatedColumnsByCategory;
    }

    public IEnumerable<AssociatedColumn> GetRowUsedAssociatedColumns(IRange row)
    {
        // Columns with a null category are always included, whether or not the row has data for
        // them.
        var result = AssociatedColumns
            .Where(associatedColumn => associatedColumn.SupportedColumn.CategoryName == null
                                       && associatedColumn.FileColumn != null).ToList();

        // Pour chaque colonne de la catégorie, vérifié s'il y a des données sur la ligne
        foreach (var categoryName in this.AssociatedOptionalCategoryNames)
        {
            // A category's columns are added only when at least one of its cells on this row is
            // non-blank.
            if (CategoryContainsData(row, categoryName))
            {
                result.AddRange(GetUsedAssociatedColumnsByCategory(categoryName));
            }
        }

        return result;
    }

    /// <summary>
    /// Pour chaque catégorie de la ligne, retourne les colonnes contenus dans l'import (not null)
    /// </summary>
	/// <param name="row">La ligne</param>
	/// <param name="columnFilter">Permet d'effectuer des filtres</param>
	/// <returns>La table des colonnes par catégorie</returns>
	public Dictionary<string, List<AssociatedColumn>> GetRowUsedAssociatedColumnsByMembershipCategories(IRange row, Func<AssociatedColumn, bool>? columnFilter = null)
	{
		return GetRowUsedAssociatedColumnsByCategories(row, AssociatedOptionalMembershipCategoryNames, columnFilter);
	}

	/// <summary>
	/// Pour chaque catégorie de la ligne, retourne les colonnes contenus dans l'import (not null)
	/// </summary>
	/// <param name="row">La ligne</param>
    /// <param name="categories">Les noms des catégories</param>
	/// <param name="columnFilter">Permet d'effectuer des filtres</param>
	/// <returns>La table des colonnes par catégorie</returns>
	public Dictionary<string, List<AssociatedColumn>> GetRowUsedAssociatedColumnsByCategories(IRange row, IEnumerable<string> categories, Func<AssociatedColumn, bool>? columnFilter = null)
    {
        // With no filter given, every column is kept.
        columnFilter ??= (AssociatedColumn associatedColumn) => true;

        var result = new Dictionary<string, List<AssociatedColumn>>();

        // Pour chaque colonne de la catégorie, vérifié s'il y a des données sur la ligne
        foreach (var categoryName in categories)
        {
            if (CategoryContainsData(row, categoryName))
            {
                var columns = GetUsedAssociatedColumnsByCategory(categoryName).Where(columnFilter).ToList();
                // A category is left out when the filter removes all its columns, so every value
                // in the result is a non-empty list.
                if (columns.Count > 0)
                    result[categoryName] = columns;
            }
        }

        return result;
    }

    /// <summary>
    /// Contrôle qu'une catégorie contienne des données
    /// </summary>
    /// <param name="row">La ligne</param>
    /// <param name="categoryName">Le nom de la catégorie</param>
    /// <returns>Vrai si au moins une colonne de la catégorie contient une donnée sur la ligne</returns>
	public bool CategoryContainsData(IRange row, string categoryName)
    {
        // An unknown category has no columns, so this returns false.
        return GetUsedAssociatedColumnsByCategory(categoryName).Any(fileColumn => !FileReaderService.GetCell(row, fileColumn.FileColumn).IsBlank);
    }
}
