/*
 * Declares a settable flag through which an object reports whether it is valid.
 */
namespace Lanrobex.App.Services.Validations
{
    public interface IValidity
    {
        bool IsValid { get; set; }
    }
}
