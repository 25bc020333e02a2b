/*
 * Pairs one full article with whether the caller may manage articles; neither value is checked, so
 * Article may be null.
 */
using System;

namespace Lanrobex.Application.Responses.Article
{
    public class ArticleResponse
    {
        [Obsolete("Constructor for deserialization")]
        public ArticleResponse() { }

        public ArticleResponse(ArticleDto article, bool canManageArticles)
        {
            Article = article;
            CanManageArticles = canManageArticles;
        }

        public ArticleDto Article { get; set; }

        public bool CanManageArticles { get; set; }
    }
}
