/*
 * Carries one token for validating a prospect reservation. Required rejects a null or empty token
 * when validation runs, while both constructors accept any value.
 */
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Requests.Reservation;
using Resources = Lanrobex.Application.Resources.Resources_DataAnnotationValidation;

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
