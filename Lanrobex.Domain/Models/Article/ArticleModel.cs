/*
 * Stores an article as HTML with a listing flag, rank, culture and Og fields. The video URL, image
 * and OgVideo are optional, while OgTitle, OgDescription and OgImage are non-nullable strings.
 */
using Lanrobex.Domain.Enum;

namespace Lanrobex.Domain.Models.Article;

public class ArticleModel : BaseModel
{
    public Guid Id { get; set; }
    public string Title { get; set; }
    public string ContentHtml { get; set; }
    public bool IsListed { get; set; }
    public string? VideoUrl { get; set; }
    public byte[]? Image { get; set; }
    public int Rank { get; set; }
    public CultureEnum CultureEnum { get; set; }
    public string OgTitle { get; set; }
    public string OgDescription { get; set; }
    public string OgImage { get; set; }
    public string? OgVideo { get; set; }
}
