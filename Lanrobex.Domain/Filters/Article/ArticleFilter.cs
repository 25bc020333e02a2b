/*
 * Criteria for querying articles by listing flag and culture.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Filters.Article;

public class ArticleFilter : BaseFilter
{
    public bool? IsListed { get; set; }
    public CultureEnum? Culture { get; set; }
}
