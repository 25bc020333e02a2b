/*
 * Full article: title, HTML content, listing flag, video link, image bytes, rank, culture and Open
 * Graph title, description, image and video.
 */
using Lanrobex.Domain.Enum;
using System;

namespace Lanrobex.Application.Responses.Article
{
    public class ArticleDto : BaseDto
    {
        /// <summary>
        /// The Obsolete mark flags direct calls in code; this form leaves every property at its
        /// default.
        /// </summary>
        [Obsolete("Constructor for deserialization")]
        public ArticleDto() { }

        /// <summary>
        /// Assigns each argument to its matching property with no checks; the base is built with
        /// its parameterless constructor.
        /// </summary>
        public ArticleDto(Guid id, string title, string contentHtml, bool isListed, string videoUrl, byte[] image, int rank, 
            CultureEnum cultureEnum, string ogTitle, string ogDescription, string ogImage, string ogVideo)
        {
            Id = id;
            Title = title;
            ContentHtml = contentHtml;
            IsListed = isListed;
            VideoUrl = videoUrl;
            Image = image;
            Rank = rank;
            CultureEnum = cultureEnum;
            OgTitle = ogTitle;
            OgDescription = ogDescription;
            OgImage = ogImage;
            OgVideo = ogVideo;

        }

        public Guid Id { get; set; }
        public string Title { get; set; }
        public string ContentHtml { get; set; }
        public bool IsListed { get; set; }
        public string VideoUrl { get; set; }
        /// <summary>
        /// Keeps the array reference it was given, so later changes to the caller's array show
        /// through this DTO.
        /// </summary>
        public byte[] Image { get; set; }
        public int Rank { get; set; }
        public CultureEnum CultureEnum { get; set; }
        public string OgTitle { get; set; }
        public string OgDescription { get; set; }
        public string OgImage { get; set; }
        public string OgVideo { get; set; }
    }
}
