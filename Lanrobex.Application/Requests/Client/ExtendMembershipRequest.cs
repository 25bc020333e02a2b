/*
 * Requests that a set of memberships be extended by a number of days, with a reason, a flag for
 * emailing clients and an optional related closure id. The constructor null-checks only the id
 * list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using ResourcesStrings = Lanrobex.Application.Resources.Resources_Strings;

namespace Lanrobex.Application.Requests.Client;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

public class ExtendMembershipRequest
{
    public const int ReasonMaxLength = 100;
    
    /// <summary>
    /// Leaves MembershipIds null, so a deserialized instance does not get the constructor's null
    /// guarantee.
    /// </summary>
    [Obsolete("Constructor for deserialization")]
    public ExtendMembershipRequest()
    {
    }

    public ExtendMembershipRequest(List<Guid> membershipIds, int extensionDurationInDays, string reason, bool sendEmailToClients, Guid? closureIdRelated)
    {
        MembershipIds = membershipIds ?? throw new ArgumentNullException(nameof(membershipIds));
        ExtensionDurationInDays = extensionDurationInDays;
        Reason = reason;
        SendEmailToClients = sendEmailToClients;
        ClosureIdRelated = closureIdRelated;
    }
    
    public List<Guid> MembershipIds { get; set; }
    public int ExtensionDurationInDays { get; set; }
    
    /// <summary>
    /// Validation limits Reason to ReasonMaxLength (100) characters; a null Reason passes this
    /// length check.
    /// </summary>
    [Display(ResourceType = typeof(ResourcesStrings), Name = nameof(ResourcesStrings.FieldLabel_ExtendMembership_Reason))]
    [StringLength(maximumLength: ReasonMaxLength, ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.StringLengthAttribute_ValidationError))]
    public string Reason { get; set; }
    
    public bool SendEmailToClients { get; set; }
    
    public Guid? ClosureIdRelated { get; set; }
}
