/*
 * View model exposing only a closure's id and message, with the enabled state passed to the base.
 */
namespace Lanrobex.Application.Responses.OrganisationData;

public class ClosureVm : BaseVm 
{
   
    public Guid Id { get; set; }
    public string Message { get; set; }

    public ClosureVm(bool isEnabled, Guid id, string message) : base(isEnabled) 
    {
        Id = id;
        Message = message;
    }

}
