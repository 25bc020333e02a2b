/*
 * Bundles an offer with its offer activities in one payload; neither property is null-checked or
 * validated here.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Responses.OrganisationData;

namespace Lanrobex.Application.Requests.OrganisationData;

public class InsertUpdateOfferWithActivitiesRequest
{
    public OfferDto Offer { get; set; }
    public List<OfferActivityDto> OfferActivities { get; set; }
}
