using System.ComponentModel.DataAnnotations;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

namespace Lanrobex.Application.Requests.Reservation;

public class ValidateProspectReservationRequest
{
    [Required(ErrorMessageResourceType = typeof(Resources), ErrorMessageResourceName = nameof(Resources.RequiredAttribute_ValidationError))]
    public string Token { get; set; }

    [System.Obsolete("Constructor used for deserialization")]
    public ValidateProspectReservationRequest()
    {
    }
    
    public ValidateProspectReservationRequest(string token)
    {
        Token = token;
    }
}
