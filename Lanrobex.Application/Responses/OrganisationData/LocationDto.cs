/*
 * Describes an organisation's location. When IsClientAddress is set, the two methods replace the
 * stored name and address with localized at-home texts.
 */
using Lanrobex.Application.Resources;
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Responses.OrganisationData;

public class LocationDto : BaseDto
{
    public Guid Id { get; set; }
    public Guid OrganisationId { get; set; }

    [Display(Name = nameof(Resources_Strings.FieldLabel_Locations_Name), ResourceType = typeof(Resources_Strings))]
    [Required(ErrorMessageResourceName = nameof(Resources_DataAnnotationValidation.RequiredAttribute_ValidationError), ErrorMessageResourceType = typeof(Resources_DataAnnotationValidation))]
    public string Name { get; set; }
    
    public string Address { get; set; }
    public bool IsDefault { get; set; }
    public bool IsClientAddress { get; set; }

    /// <summary>
    /// For example, a location with IsClientAddress true and Name "Park" returns Generic_AtHome,
    /// not "Park"; the address method swaps Address the same way.
    /// </summary>
    public string GetNameFromClientPOV() => IsClientAddress ? Resources_Strings.Generic_AtHome : Name;
    public string GetAddressFromClientPOV() => IsClientAddress ? Resources_Strings.Generic_AtHomeDescription : Address;


}
