/*
 * Exercises the application helpers with fixed inputs and expected outputs: recurrence expansion,
 * phone handling, accent-insensitive search, display labels, ISO lookups, edit distance, HTML text
 * extraction and validation attributes. Validate runs every data annotation on an object and
 * returns the failures.
 */
using System.ComponentModel.DataAnnotations;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Services;
using Lanrobex.Application.Validators;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models;
using Xunit;

namespace Lanrobex.Tests.Application;

// The helper jobs the app relies on, through the library's own public calls.
public class HelperTests
{
    [Fact]
    public void Recurrence_GivesTheOccurrencesBetweenTwoDates_LessTheExceptionDates()
    {
        var start = new DateTime(2025, 1, 6, 10, 0, 0); // a Monday
        var dates = RecurrenceHelperCustom.GetRecurrenceDateCollection("FREQ=WEEKLY;INTERVAL=1;BYDAY=MO,WE", start,
            [new DateTime(2025, 1, 15, 10, 0, 0)], new DateTime(2025, 1, 13), new DateTime(2025, 1, 23)).ToList();

        // Between 13 and 23 January the Monday and Wednesday rule gives the 13th, 15th, 20th and
        // 22nd at 10:00, and the 15th is an exception date, so three remain.
        Assert.Equal([new DateTime(2025, 1, 13, 10, 0, 0), new DateTime(2025, 1, 20, 10, 0, 0), new DateTime(2025, 1, 22, 10, 0, 0)], dates);
    }

    [Fact]
    public void Phone_IsNormalisedFormattedAndSortedByType()
    {
        // Spaces, dashes and dots are stripped, the French number dialled from Switzerland gets
        // the 00 prefix, and only the 06 number is kept as a French mobile.
        Assert.Equal("0612345678", PhoneHelper.Normalize("06 12-34.56 78"));
        Assert.Equal("00 33 6 12 34 56 78", PhoneHelper.FormatOutOfCountryCallingNumber("+33612345678", "CHE"));
        Assert.Equal(["06 12 34 56 78"], PhoneHelper.FilterMobilePhones(["06 12 34 56 78", "01 23 45 67 89"], "FRA"));
        Assert.False(PhoneHelper.IsValidNumber("12", "FRA"));
    }

    [Fact]
    public void Search_IgnoresCaseAndAccents()
    {
        var engine = new SearchEngine<string>([new SearchFieldAccessor<string>("Name", name => name)]);

        // HELE matches Hélène with case and accents ignored, while hella differs at the fourth
        // letter, so no match comes back as null.
        Assert.Equal("Hélène", engine.SearchFirst("Hélène", "HELE")?.ValueAsString);
        Assert.Null(engine.SearchFirst("Hélène", "hella"));
    }

    [Fact]
    public void DisplayLabels_NameTheClientAndTheDogAge()
    {
        Assert.Equal("Martin J.", DisplayHelper.GetFullName("Jeanne", "Martin", typeEnum: DisplayHelper.FullNameTypeEnum.LastNameFirstNameInitial));
        var birthDate = DateTime.Today.AddMonths(-30);
        // Thirty months must give a label containing 2, and it must differ from the label for
        // exactly 24 months, so the extra six months change the text.
        Assert.Contains("2", DisplayHelper.GetAgeString(birthDate, GenderEnum.Male));
        Assert.NotEqual(DisplayHelper.GetAgeString(DateTime.Today.AddMonths(-24), GenderEnum.Male), DisplayHelper.GetAgeString(birthDate, GenderEnum.Male));
    }

    [Fact]
    public void CurrencyAndCountry_AreFoundByIsoCode()
    {
        Assert.Contains(CurrencyHelper.GetAllCurrencies(), currency => currency.IsoCode == "EUR");
        Assert.Contains(CountryHelper.GetAllCountries(), country => country.ThreeLetterIsoCode == "FRA" && country.TwoLetterIsoCode == "FR");
        Assert.Equal("BE", CountryHelper.ConvertToTwoLetterIsoCode("BEL"));
        Assert.False(CountryHelper.isValidIsoCountryCode("XYZ"));
    }

    [Fact]
    public void Levenshtein_CountsTheEdits()
    {
        // kitten to sitting takes k to s, e to i and an added g: three edits.
        Assert.Equal(3, LevenshteinHelper.Compute("kitten", "sitting"));
    }

    [Fact]
    public void Html_IsTurnedIntoCutText()
    {
        // The bold tags go, the comment and the script body are dropped, and the paragraph starts
        // a new line; line endings are unified so the check holds on any platform.
        Assert.Equal("Hello dog trainers\nBye", HtmlExtractor.ExtractTextFromHtml("<b>Hello</b> dog trainers<!-- note --><script>x()</script><p>Bye</p>").ReplaceLineEndings("\n"));
        // A limit of 9 keeps exactly the nine characters of Hello dog.
        Assert.Equal("Hello dog", HtmlExtractor.ExtractTextFromHtml("<b>Hello</b> dog trainers", 9));
    }

    private class ProspectForm
    {
        public bool IsProspect { get; set; }
        [RequiredIf(nameof(IsProspect), true)]
        public string Phone { get; set; }
    }

    private static List<ValidationResult> Validate(object request)
    {
        var results = new List<ValidationResult>();
        // Passing true checks every attribute, not only Required ones.
        Validator.TryValidateObject(request, new ValidationContext(request), results, true);
        return results;
    }

    [Fact]
    public void Validators_RejectWhatTheRulesForbid()
    {
        var register = new RegisterRequest { Email = "a@b.fr", Password = "simple", ConfirmPassword = "simple", TimeZoneId = "Nowhere/Town", IsoCountryCode = "XYZ", IsoCurrencySymbol = "XXY" };
        var invalid = Validate(register).SelectMany(result => result.MemberNames).ToList();
        // The weak password, unknown time zone, country and currency each fail, and the order of
        // the four is fixed by the assertion.
        Assert.Equal([nameof(RegisterRequest.Password), nameof(RegisterRequest.TimeZoneId), nameof(RegisterRequest.IsoCountryCode), nameof(RegisterRequest.IsoCurrencySymbol)], invalid);

        var valid = new RegisterRequest { Email = "a@b.fr", Password = "s3cret!", ConfirmPassword = "s3cret!", TimeZoneId = "Europe/Paris", IsoCountryCode = "FRA", IsoCurrencySymbol = "EUR" };
        Assert.Empty(Validate(valid));

        Assert.Single(Validate(new ProspectForm { IsProspect = true }));
        Assert.Empty(Validate(new ProspectForm { IsProspect = false }));
    }
}
