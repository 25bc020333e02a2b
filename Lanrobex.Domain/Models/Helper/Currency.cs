/*
 * Holds a currency's code, English and native names, and symbol. All four setters are private, so
 * only the constructor sets them.
 */
namespace Lanrobex.Domain.Models.Helper;

public class Currency
{
    public Currency(string isoCode, string englishName, string nativeName, string symbol)
    {
        IsoCode = isoCode;
        EnglishName = englishName;
        NativeName = nativeName;
        Symbol = symbol;
    }

    public string IsoCode { get; private set; }
    public string EnglishName { get; private set; }
    public string NativeName { get; private set; }
    public string Symbol { get; private set; }
}
