/*
 * Checks the localised resources: a format string keeps its arguments, an invalid email reports
 * the resource message with the field label, and every key named in the app's C# and XAML sources
 * has a non-empty value.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Resources;
using Xunit;

namespace Lanrobex.Tests.Application;

public class ResourceTests
{
    [Fact]
    public void FormattedMessage_HoldsItsArguments()
    {
        var version = string.Format(Resources_Strings.AppInfo_Version, "Lanrobex", "2.4.1", "241");

        Assert.Contains("Lanrobex", version);
        Assert.Contains("2.4.1", version);
        Assert.Contains("241", version);
    }

    [Fact]
    public void RequestValidation_GivesTheResourceMessage()
    {
        var request = new LoginRequest { Email = "not-an-email" };
        var results = new List<ValidationResult>();

        Validator.TryValidateProperty(request.Email, new ValidationContext(request) { MemberName = nameof(LoginRequest.Email) }, results);

        var message = Assert.Single(results).ErrorMessage;
        Assert.Equal(string.Format(Resources_DataAnnotationValidation.EmailAddressAttribute_Invalid, Resources_Strings.FieldLabel_Login_Email), message);
    }

    // Every key that C# reads through Resources_Strings or XAML through {localization:Translate KEY} has a value.
    [Fact]
    public void EveryKeyReadByTheCode_HasAValue() => AssertEveryKeyHasAValue();

    private static void AssertEveryKeyHasAValue([CallerFilePath] string root = "")
    {
        // CallerFilePath gives this file's path, and the loop climbs parent folders until the
        // solution file appears.
        while (!File.Exists(Path.Combine(root, "Lanrobex.sln")))
            root = Path.GetDirectoryName(root);

        var keys = new SortedSet<string>();
        foreach (var file in Directory.EnumerateFiles(root, "*.*", SearchOption.AllDirectories)
                     .Where(path => (path.EndsWith(".cs") || path.EndsWith(".xaml")) && !path.Contains("Designer") && Regex.IsMatch(path, "/Lanrobex\\.App(lication)?/") && !Regex.IsMatch(path, "/(bin|obj)/")))
        {
            var text = File.ReadAllText(file);
            // Group 1 takes the name after Resources_Strings., and group 2 takes the key after
            // Translate, with an optional Text= and quote.
            foreach (Match match in Regex.Matches(text, @"Resources_Strings\.(\w+)|Translate\s+(?:Text=)?'?(\w+)"))
                keys.Add(match.Groups[1].Success ? match.Groups[1].Value : match.Groups[2].Value);
        }
        // ResourceManager and Culture are members of the resource class, not keys.
        keys.ExceptWith(["ResourceManager", "Culture"]);

        // A count above 1000 shows that the scan found the sources.
        Assert.True(keys.Count > 1000);
        Assert.DoesNotContain(keys, key => string.IsNullOrEmpty(Resources_Strings.ResourceManager.GetString(key)));
    }
}
