/*
 * Wraps the article list entries. The constructor stores the list as given, null included, and the
 * parameterless one leaves it null.
 */
using System;
using System.Collections.Generic;

namespace Lanrobex.Application.Responses.Article
{
    public class ArticleListResponse
    {
        public List<ArticleItemDto> ArticleItems { get; set; }

        [Obsolete("Constructor for deserialization")]
        public ArticleListResponse() { }

        public ArticleListResponse(List<ArticleItemDto> articleItems)
        {
            ArticleItems = articleItems;
        }
    }
}
