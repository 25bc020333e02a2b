/*
 * Makes a member required only when another property of the same object holds a given value;
 * otherwise validation succeeds whatever the member holds.
 */
using System.ComponentModel.DataAnnotations;

namespace Lanrobex.Application.Validators;
public class RequiredIfAttribute : RequiredAttribute
{
    private string PropertyName { get; set; }
    private object DesiredValue { get; set; }

    public RequiredIfAttribute(string propertyName, object desiredValue)
    {
        PropertyName = propertyName;
        DesiredValue = desiredValue;
    }

    protected override ValidationResult IsValid(object value, ValidationContext context)
    {
        object instance = context.ObjectInstance;
        var type = instance.GetType();
        // PropertyName must name a public instance property of the validated object.
        var propertyValue = type.GetProperty(PropertyName).GetValue(instance, null);
        // Values are compared as strings, so 5 matches "5", and two nulls also match.
        if (propertyValue?.ToString() == DesiredValue?.ToString())
        {
            return base.IsValid(value, context);
        }
        return ValidationResult.Success;
    }
}
