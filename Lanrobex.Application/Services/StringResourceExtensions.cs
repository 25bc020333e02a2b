/*
 * Produces the legal notice, terms and privacy HTML texts with their bracketed placeholders filled
 * in. Each getter reads its text from HtmlStrings and passes it through ReplaceStrings.
 * ReplaceStrings swaps each token of the form [Name] for the value of the Resources_Strings
 * property with that name. Placeholders that are not in the list stay in the text unchanged.
 */
namespace Lanrobex.Application.Services;

using Lanrobex.Application.Resources;

public static class StringResourceExtensions
{
    #region Legal

    public static string GetLegalNotice()
    {
        return ReplaceStrings(HtmlStrings.LegalNotice);
    }

    public static string GetTerms()
    {
        return ReplaceStrings(HtmlStrings.Terms);
    }

    public static string GetPrivacy()
    {
        return ReplaceStrings(HtmlStrings.Privacy);
    }

    #endregion Legal

    /// <summary>
    /// A null text returns null through the ?. operator. Tokens are built with nameof, so renaming
    /// a Resources_Strings property changes the token the HTML must contain. For example,
    /// [ApplicationName] becomes the value of Resources_Strings.ApplicationName. Matching is
    /// ordinal and case-sensitive. The replacements run in the listed order, so a value that itself
    /// holds a token further down the chain is also replaced. A null resource value removes its
    /// token.
    /// </summary>
    private static string ReplaceStrings(string value)
    {
        return value?
            .Replace($"[{nameof(Resources_Strings.ContactEmail)}]", Resources_Strings.ContactEmail)
            .Replace($"[{nameof(Resources_Strings.CompanyAddress)}]", Resources_Strings.CompanyAddress)
            .Replace($"[{nameof(Resources_Strings.ApplicationName)}]", Resources_Strings.ApplicationName)
            .Replace($"[{nameof(Resources_Strings.ApplicationWebSite)}]", Resources_Strings.ApplicationWebSite)
            .Replace($"[{nameof(Resources_Strings.CompanyName)}]", Resources_Strings.CompanyName)
            .Replace($"[{nameof(Resources_Strings.CompanyStructure)}]", Resources_Strings.CompanyStructure)
            .Replace($"[{nameof(Resources_Strings.CompanyCapital)}]", Resources_Strings.CompanyCapital)
            .Replace($"[{nameof(Resources_Strings.CompanyImmatriculationTown)}]", Resources_Strings.CompanyImmatriculationTown)
            .Replace($"[{nameof(Resources_Strings.CompanyImmatriculationNumber)}]", Resources_Strings.CompanyImmatriculationNumber)
            .Replace($"[{nameof(Resources_Strings.CompanySiren)}]", Resources_Strings.CompanySiren)
            .Replace($"[{nameof(Resources_Strings.CompanyPhone)}]", Resources_Strings.CompanyPhone)
            .Replace($"[{nameof(Resources_Strings.CompanyPublicationDirector)}]", Resources_Strings.CompanyPublicationDirector)
            .Replace($"[{nameof(Resources_Strings.CompanyIntraCommunityVATNumber)}]", Resources_Strings.CompanyIntraCommunityVATNumber)
            .Replace($"[{nameof(Resources_Strings.CompanyCountryName)}]", Resources_Strings.CompanyCountryName)
            .Replace($"[{nameof(Resources_Strings.WebSiteHostCompanyName)}]", Resources_Strings.WebSiteHostCompanyName)
            .Replace($"[{nameof(Resources_Strings.WebSiteHostCompanyAddress)}]", Resources_Strings.WebSiteHostCompanyAddress)
            .Replace($"[{nameof(Resources_Strings.WebSiteHostCompanyPhone)}]", Resources_Strings.WebSiteHostCompanyPhone)
            .Replace($"[{nameof(Resources_Strings.WebSiteHostEmail)}]", Resources_Strings.WebSiteHostEmail)
            .Replace($"[{nameof(Resources_Strings.CnilDeclarationNumber)}]", Resources_Strings.CnilDeclarationNumber)
            .Replace($"[{nameof(Resources_Strings.TermsDate)}]", Resources_Strings.TermsDate)
            .Replace($"[{nameof(Resources_Strings.LegalNoticeDate)}]", Resources_Strings.LegalNoticeDate);
    }
}
