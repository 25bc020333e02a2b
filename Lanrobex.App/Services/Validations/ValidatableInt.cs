/*
 * An int-typed validatable value that adds nothing to the generic base.
 */
namespace Lanrobex.App.Services.Validations
{
    public class ValidatableInt : ValidatableObject<int>
    {
        public ValidatableInt(int value = default, bool autoValidateOnValueChanged = false) : base(value, autoValidateOnValueChanged)
        {
        }
    }
}
