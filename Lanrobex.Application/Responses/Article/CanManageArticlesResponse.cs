/*
 * Carries a single flag saying whether articles can be managed; the parameterless constructor
 * leaves it false.
 */
using System;

namespace Lanrobex.Application.Responses.Article
{
    public class CanManageArticlesResponse
    {
        public bool CanManageArticles { get; set; }

        [Obsolete("Constructor for deserialization")]
        public CanManageArticlesResponse() { }

        public CanManageArticlesResponse(bool canManageArticles)
        {
            CanManageArticles = canManageArticles;
        }
    }
}
