/*
 * Holds a country's two- and three-letter codes with its English and native names. All four
 * setters are private, so the constructor is the only place these values are set.
 */
namespace Lanrobex.Domain.Models.Helper;

public class Country
{
    public Country(string threeLetterIsoCode, string twoLetterIsoCode, string englishName, string nativeName)
    {
        ThreeLetterIsoCode = threeLetterIsoCode;
        TwoLetterIsoCode = twoLetterIsoCode;
        EnglishName = englishName;
        NativeName = nativeName;
    }

    public string ThreeLetterIsoCode { get; private set; }
    public string TwoLetterIsoCode { get; private set; }
    public string EnglishName { get; private set; }
    public string NativeName { get; private set; }
}
