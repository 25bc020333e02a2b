/*
 * Carries one article image as raw bytes and keeps the array reference passed to the constructor.
 */
using System;

namespace Lanrobex.Application.Responses.Article
{
    public class ArticleImageResponse
    {
        [Obsolete("Constructor for deserialization")]
        public ArticleImageResponse() { }

        public ArticleImageResponse(byte[] image)
        {
            Image = image;
        }
        public byte[] Image { get; set; }
    }
}
