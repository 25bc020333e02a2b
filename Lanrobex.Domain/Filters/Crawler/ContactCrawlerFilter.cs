/*
 * Adds a source URL string, null until set, to the inherited filter settings.
 */
namespace Lanrobex.Domain.Filters.Crawler;

public class ContactCrawlerFilter : BaseFilter
{
    #region Constructors

    public ContactCrawlerFilter() : base() { }

    #endregion Constructors

    #region Properties

    public string SourceUrl { get; set; }

    #endregion Properties
}
