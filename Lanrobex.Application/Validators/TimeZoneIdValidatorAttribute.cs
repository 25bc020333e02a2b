namespace Lanrobex.Application.Validators;

using System;
using System.ComponentModel.DataAnnotations;
using Lanrobex;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Helpers;

/// <summary>
/// Custom attribute to validate the format of a time zone name:
/// <para>Uses TimeZoneInfo.FindSystemTimeZoneById() to check for it.
/// </para>
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false)]
public sealed class TimeZoneIdValidatorAttribute : ValidationAttribute
{
    public TimeZoneIdValidatorAttribute()
    { }

    public override bool IsValid(object value)
    {
        var strValue = value as string;
        if (!string.IsNullOrEmpty(strValue))
        {
            // Any exception from the lookup counts as invalid, and which ids exist depends on the
            // host's time zone data.
            try
            {
                TimeZoneInfo.FindSystemTimeZoneById(strValue);
            }
            catch
            {
                return false;
            }
        }

        return true;
    }
}
