/*
 * A data-annotation attribute that accepts null, empty or non-string values and rejects any other
 * string that CountryHelper.isValidIsoCountryCode does not accept.
 */
namespace Lanrobex.Application.Validators;

using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Helpers;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public sealed class IsoCountryCodeValidatorAttribute : ValidationAttribute
{
    public IsoCountryCodeValidatorAttribute()
    { }

    public override bool IsValid(object value)
    {
        // A non-string value becomes null here, so it passes the check.
        var strValue = value as string;
        if (!string.IsNullOrEmpty(strValue))
        {
            if (!CountryHelper.isValidIsoCountryCode(strValue))
            {
                return false;
            }
        }

        return true;
    }
}
