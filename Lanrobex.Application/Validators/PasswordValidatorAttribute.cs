namespace Lanrobex.Application.Validators;

using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;

/// <summary>
/// Custom attribute to validate a password.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public sealed class PasswordValidatorAttribute : ValidationAttribute
{
    public PasswordValidatorAttribute()
    {
    }

    public override bool IsValid(object value)
    {
        const int MinLength = 5;

        var password = (string)value;
        if (password is null) return false;    // This case has already been processed by RequiredValdiator attribute
        if (password.Length < MinLength) return false;
        // Letters and digits alone fail, so at least one other character is required: "abc12"
        // fails, "abc1!" passes.
        if (password.All(Char.IsLetterOrDigit)) return false;   // We want special characters
        if (!password.Any(Char.IsDigit)) return false;

        return true;
    }

    public override string FormatErrorMessage(string name)
    {
        // Keep equal to the length checked in IsValid; it fills {0} in the message.
        const int MinLength = 5;
        return string.Format(ErrorMessageString, MinLength);
    }
}
