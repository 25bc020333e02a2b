/*
 * Organisation modification record: the id, organisation id and modification date are set once
 * through the constructor and then kept behind private setters. The max row version string stays
 * publicly settable and is null until assigned.
 */
using System;

namespace Lanrobex.Domain.Models.Account;

public class OrganisationVersionModel
{
    public OrganisationVersionModel()
    {
    }

    public OrganisationVersionModel(
        Guid id,
        Guid organisationId,
        DateTimeOffset modificationDate) : base()
    {
        Id = id;
        OrganisationId = organisationId;
        ModificationDate = modificationDate;
    }

    public Guid Id { get; private set; }
    public Guid OrganisationId { get; private set; }
    public string MaxRowVersion { get; set; }
    public DateTimeOffset ModificationDate { get; private set; }
}
