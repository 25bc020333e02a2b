/*
 * A decimal-typed validatable value that adds nothing to the generic base.
 */
namespace Lanrobex.App.Services.Validations
{
    public class ValidatableDecimal : ValidatableObject<decimal>
    {
        public ValidatableDecimal(decimal value = default, bool autoValidateOnValueChanged = false) : base(value, autoValidateOnValueChanged)
        {
        }
    }
}
