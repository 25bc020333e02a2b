using System;
using System.Globalization;
using System.Resources;
using Lanrobex.Application.Extensions;

namespace Lanrobex.Application.Resources;

/// <summary>
/// Retrieve string from application resource files style Resources/Strings.Culture.resx
/// </summary>
public class ResourceTools
{
    /// <summary>
    /// Replacement string for an empty value. Used in .resx files since the framework whom generate them doesn't support empty string values.
    /// </summary>
    public const string EmptyStringReplacement = "[EMPTY]";

    /// <summary>
    /// French is returned only when the current Strings resource culture is exactly "fr"; any other
    /// culture falls back to English.
    /// </summary>
    public static CultureInfo GetKnownCulture()
    {
        if (Resources_Strings.CultureName == "fr")
        {
            return LocalizationConstants.CultureInfoFr;
        }

        return LocalizationConstants.CultureInfoEn;
    }

    public static string EmailsFr(string name)
    {
        return Emails.ResourceManager.GetStringFr(name);
    }

    public static string EmailsEn(string name)
    {
        return Emails.ResourceManager.GetStringEn(name);
    }

    public static string StringsFr(string name)
    {
        return Resources_Strings.ResourceManager.GetStringFr(name);
    }

    public static string StringsEn(string name)
    {
        return Resources_Strings.ResourceManager.GetStringEn(name);
    }

    /// <summary>
    /// Only counts above one take the plural, so 0, 1 and negative counts all use the singular
    /// string.
    /// </summary>
    public static string SingularPlural(int count, string singularString, string pluralString)
    {
        return count > 1 ? pluralString : singularString;
    }

    /// <summary>
    /// Names starting with "Client1_" or "Dog1_" are renumbered, e.g. "Client1_Name" with 3 reads
    /// "Client3_Name". Any other name is looked up unchanged.
    /// </summary>
    public static string? GetDummyStringFor(string resourceNameNumber1, int number)
    {
        string resourceName = resourceNameNumber1;

        // Trick: Swap "1" and "{number}" so that the unit test fails if a dummy value is missing
        if (resourceNameNumber1.StartsWith("Client1_"))
        {
            resourceName = resourceNameNumber1.Replace("Client1_", $"Client{number}_");
        }
        else if (resourceNameNumber1.StartsWith("Dog1_"))
        {
            resourceName = resourceNameNumber1.Replace("Dog1_", $"Dog{number}_");
        }

        // An unknown resource name gives null, which is passed back to callers.
        var res = Dummy.ResourceManager.GetString(resourceName);

        // Use an intermediate string value with empty strings because of strange handling by the Visual Studio generator
        if (res == EmptyStringReplacement)
        {
            return string.Empty;
        }

        return res;
    }

    public static DateTime? GetDummyDateTimeFor(string resourceNameNumber1, int number)
    {
        var dummyString = GetDummyStringFor(resourceNameNumber1, number);

        return dummyString.ParseDateTimeInvariant();
    }

    /// <summary>
    /// A missing or empty value gives null. Any other text must be "true" or "false", or bool.Parse
    /// throws. The result is the localized Yes or No.
    /// </summary>
    public static string? GetDummyBoolAsStringFor(string resourceNameNumber1, int number)
    {
        var dummyString = GetDummyStringFor(resourceNameNumber1, number);

        if (string.IsNullOrEmpty(dummyString))
        {
            return null;
        }

        return bool.Parse(dummyString) ? Resources_Strings.Generic_Yes : Resources_Strings.Generic_No;
    }

    /// <summary>
    /// A missing or empty value gives 0. Non-integer text makes int.Parse throw.
    /// </summary>
    public static int GetDummyIntFor(string resourceNameNumber1, int number)
    {
        var dummyString = GetDummyStringFor(resourceNameNumber1, number);

        if (string.IsNullOrEmpty(dummyString))
        {
            return 0;
        }

        return int.Parse(dummyString);
    }

    /// <summary>
    /// The value is a day offset from today at midnight, e.g. "-2" gives the day before yesterday.
    /// </summary>
    public static DateTime? GetDummyDateTimeFromDelayFor(string resourceNameNumber1, int number)
    {
        var dummyString = GetDummyStringFor(resourceNameNumber1, number);

        if (string.IsNullOrEmpty(dummyString))
        {
            return null;
        }

        var dummyInt = dummyString.ParseInvariant();

        // A null parse result counts as zero days, which gives today.
        return DateTime.Today.AddDays(dummyInt ?? 0);
    }
}

public class Strings
{
    public Strings() { }
}
