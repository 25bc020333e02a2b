/*
 * Adds an optional image content type and an optional organisation identifier to the inherited
 * filter settings; both are nullable, so either can stay unset.
 */
#region Usings

using Lanrobex.Domain.Bases.Collections;
using Lanrobex.Domain.Enum;
using System;

#endregion Usings

namespace Lanrobex.Domain.Filters.OrganisationData
{
    public class OrganisationImageFilter : BaseFilter
    {
        #region Constructors

        public OrganisationImageFilter() : base() { }

        #endregion Constructors

        #region Properties

        public ImageContentTypeEnum? ImageContentTypeEnum { get; set; }

        public Guid? OrganisationId { get; set; }

        #endregion Properties
    }
}
