/*
 * Lists organisation images, optionally limited to one content type and sorted by English
 * description ignoring case, and empties the stored image text when an image is prepared for
 * deletion.
 */
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.Database.OrganisationData
{
    public class OrganisationImageDao : Database.Base.BaseEntityDao<OrganisationImageEntity>
    {
        public OrganisationImageDao() : base()
        {

        }

        /// <summary>
        /// This method is not marked async; it returns the connection's query task directly for the
        /// caller to await.
        /// </summary>
        public Task<List<OrganisationImageEntity>> GetAllAsync(OrganisationImageFilter filter)
        {
            var query = $"SELECT * from {nameof(OrganisationImageEntity)} WHERE 1=1 ";

            if (filter != null)
            {
                query += GetBaseFilter(filter);

                if (filter.ImageContentTypeEnum != null)
                {
                    // The enum is cast to its integer value and written as a quoted literal.
                    query += $" AND {nameof(OrganisationImageFilter.ImageContentTypeEnum)} = '{(int)filter.ImageContentTypeEnum.Value}'";
                }
            }

            query += $" ORDER BY DescriptionEn COLLATE NOCASE ASC ";

            return Connection.QueryAsync<OrganisationImageEntity>(query);
        }

        protected override async Task PrepareDeleteAsync(OrganisationImageEntity entity, bool isDeleted)
        {
            // The base preparation runs first, then ImageBase64 is emptied, whether isDeleted is
            // true or false.
            await base.PrepareDeleteAsync(entity, isDeleted);
            entity.ImageBase64 = string.Empty;
        }
    }
}
