/*
 * Finds the first configured field of a model whose text contains the search text, compared with
 * ContainsCaseAccentInsensitive. It returns a SearchMatch with that field's label and full value,
 * or null when the search text is empty or no field matches.
 */
namespace Lanrobex.Application.Services;

using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Models;
using System.Collections.Generic;

public class SearchEngine<T>
{
    private IEnumerable<SearchFieldAccessor<T>> SearchFieldAccessors { get; set; }

    public SearchEngine(IEnumerable<SearchFieldAccessor<T>> searchFieldAccessors)
    {
        SearchFieldAccessors = searchFieldAccessors;
    }

    public SearchMatch SearchFirst(T model, string searchText)
    {
        if (string.IsNullOrEmpty(searchText))
        {
            return null;
        }

        // Accessor order decides which field wins. A null accessor list is treated as empty.
        foreach (var searchAccessor in SearchFieldAccessors ?? new List<SearchFieldAccessor<T>>())
        {
            var match = searchAccessor.FieldValueFunc(model);
            // Fields whose value is null or empty are skipped.
            if (!string.IsNullOrEmpty(match))
            {
                bool isMatch = match.ContainsCaseAccentInsensitive(searchText);
                if (isMatch)
                {
                    return new SearchMatch(searchAccessor.FieldLabel, match);
                }
            }
        }

        return null;
    }
}
