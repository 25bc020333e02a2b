/*
 * Reads string codes attached by attribute to enum members, and turns such codes back into enum
 * values. The getters look up the field named by the value and return the first matching
 * attribute's string, or null; the Safe converters scan every value and return the first whose
 * code equals the input, or null, while ConvertFromDbCode throws instead. The other members map
 * edit modes to appointment types and list an enum's values.
 */
using Lanrobex.Domain.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

namespace Lanrobex.Domain.Enum;

public static class EnumExtensions
{
    public static string GetDbCode(this System.Enum val)
    {
        // A value naming no member, e.g. (CultureEnum)7, stringifies to "7", finds no field and
        // returns null.
        var field = val.GetType().GetField(val.ToString());
        if (field == null)
            return null;

        var attributes = (DbCodeAttribute[])field.GetCustomAttributes(typeof(DbCodeAttribute), false);
        return attributes.Length > 0 ? attributes[0].DbCode : null;
    }

    public static string GetDescription(this AnalyticEventEnum val)
    {
        var field = val.GetType().GetField(val.ToString());
        if (field == null)
            return null;

        var attributes = (DescriptionAttribute[])field.GetCustomAttributes(typeof(DescriptionAttribute), false);
        return attributes.Length > 0 ? attributes[0].Description : null;
    }

    public static string GetStripeValue(this StripeSubscriptionStatusEnum val)
    {
        var field = val.GetType().GetField(val.ToString());
        if (field == null)
            return null;

        var attributes = (StripeValueAttribute[])field.GetCustomAttributes(typeof(StripeValueAttribute), false);
        return attributes.Length > 0 ? attributes[0].StripeValue : null;
    }

    public static T? ConvertFromStripeValueSafe<T>(string stripeValue) where T : struct
    {
        foreach (var val in System.Enum.GetValues(typeof(T)))
        {
            // For any T other than StripeSubscriptionStatusEnum the first value fails this cast
            // and the method throws.
            var enumVal = val as StripeSubscriptionStatusEnum?;
            if (enumVal == null)
            {
                throw new NotImplementedException($"Cannot Convert '{val.GetType()}' to stripe value because this type on enum is not implemented with StripeValues");
            }

            if (enumVal?.GetStripeValue() == stripeValue)
            {
                return (T)val;
            }
        }
        return null;
    }

    public static T ConvertFromDbCode<T>(string code) where T : struct
    {
        // Throws ArgumentException, naming the code and the enum type, when no member matches.
        T? val = ConvertFromDbCodeSafe<T>(code);
        if (val.HasValue)
            return val.Value;
        else
            throw new ArgumentException($"'{code}' is not a valid code for '{typeof(T).Name}'");
    }

    public static T? ConvertFromDbCodeSafe<T>(string code) where T : struct
    {
        foreach (var val in System.Enum.GetValues(typeof(T)))
        {
            // Case-sensitive; values are scanned in ascending numeric order, so a member with no
            // DbCode matches a null code.
            if ((val as System.Enum)?.GetDbCode() == code)
            {
                return (T)val;
            }
        }
        return null;
    }

    public static AppointmentTypeEnum? ToAppointmentTypeEnum(this AppointmentEditModeEnum mode)
    {
        switch (mode)
        {
            case AppointmentEditModeEnum.ModifyRegularAppointment:
                return AppointmentTypeEnum.Regular;
            case AppointmentEditModeEnum.ModifyRecurringAppointment:
            case AppointmentEditModeEnum.CreateNewInstanceOfRecurringAppointment:
                return AppointmentTypeEnum.Recurring;
            case AppointmentEditModeEnum.CreateNewAppointment:
                // Creating an appointment maps to no type, so callers get null.
                return null;
            // Only values outside the four members, such as a cast integer, land here.
            default:
                throw new NotImplementedException($"Unexpected AppointmentEditModeEnum '{mode}'");
        }
    }

    /// <summary>
    /// Convert a Enum type into a List of a given Type.
    /// </summary>
    public static List<TItem> ListFromEnum<T1, TItem>(Func<T1, TItem> getItemFunc) where T1 : System.Enum
    {
        var targetList = new List<TItem>();
        foreach (var val in System.Enum.GetValues(typeof(T1)))
        {
            targetList.Add(getItemFunc((T1)val));
        }
        return targetList;
    }

    /// <summary>
    /// Convert a Enum type into a List of its nullable values, starting with null.
    /// </summary>
    public static List<T1?> ListFromEnumNullable<T1>() where T1 : struct, System.Enum
    {
        var targetList = new List<T1?>();
        // Null comes first, so the list has one more entry than the enum has values.
        targetList.Add(default(T1?));
        foreach (var val in System.Enum.GetValues(typeof(T1)))
        {
            targetList.Add((T1)val);
        }
        return targetList;
    }
}
