/*
 * Whether something is Required, Optional or Prohibited; Required is the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum RequirementEnum
{
    Required,

    Optional,

    Prohibited,
}
