/*
 * List entry for an article. It matches the full article, but has a preview text instead of the
 * HTML and a HasImage flag instead of the image bytes, and it adds enabled, deleted and
 * creation-date state.
 */
using Lanrobex.Domain.Enum;

using System;

namespace Lanrobex.Application.Responses.Article
{
    public class ArticleItemDto : BaseDto
    {
        [Obsolete("Constructor for deserialization")]
        public ArticleItemDto() { }

        /// <summary>
        /// Passes isEnabled, isDeleted and creationDate to the base constructor, which runs before
        /// the article fields below are assigned.
        /// </summary>
        public ArticleItemDto(Guid id, string title, string contentPreviewText, bool isListed, string videoUrl, bool hasImage, int rank, CultureEnum cultureEnum,
            string ogTitle, string ogDescription, string ogImage, string ogVideo, bool isEnabled, bool isDeleted, DateTimeOffset creationDate)
            : base(isEnabled, isDeleted, creationDate)
        {
            Id = id;
            Title = title;
            ContentPreviewText = contentPreviewText;
            IsListed = isListed;
            VideoUrl = videoUrl;
            HasImage = hasImage;
            Rank = rank;
            CultureEnum = cultureEnum;
            OgTitle = ogTitle;
            OgDescription = ogDescription;
            OgImage = ogImage;
            OgVideo = ogVideo;
        }

        public Guid Id { get; set; }
        public string Title { get; set; }
        public string ContentPreviewText { get; set; }
        public bool IsListed { get; set; }
        public string VideoUrl { get; set; }
        /// <summary>
        /// Only a flag; this DTO carries no image bytes.
        /// </summary>
        public bool HasImage { get; set; }
        public int Rank { get; set; }
        public CultureEnum CultureEnum { get; set; }
        public string OgTitle { get; set; }
        public string OgDescription { get; set; }
        public string OgImage { get; set; }
        public string OgVideo { get; set; }
    }
}
