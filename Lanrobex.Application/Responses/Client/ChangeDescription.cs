/*
 * Holds one described change to a membership, pairing its change type with a display label and
 * free text; either constructor can build it.
 */
using Lanrobex.Domain.Enum;


namespace Lanrobex.Application.Responses.Client;

public class ChangeDescription
{
    public String Description { get; set; }
    public MembershipChangeTypeEnum ChangeTypeEnum { get; set; }
    public string ChangeTypeLabel { get; set; }

    /// <summary>
    /// The empty constructor leaves the two strings null and the change type at its default, for
    /// serializers.
    /// </summary>
    public ChangeDescription(){}
    public ChangeDescription(MembershipChangeTypeEnum changeTypeEnum, string changeTypeLabel, string description)
    {
        Description = description;
        ChangeTypeEnum = changeTypeEnum;
        ChangeTypeLabel = changeTypeLabel;  
    }

}
