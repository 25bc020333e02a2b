/*
 * Declares a rule that checks a typed value and carries a settable message.
 */
namespace Lanrobex.App.Services.Validations
{
    public interface IValidationRule<T>
    {
        string ValidationMessage { get; set; }
        bool Check(T value);
    }
}
