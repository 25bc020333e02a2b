/*
 * Named text with per-culture variants. GetLocalizedString takes an exact culture match, otherwise
 * the "any" entry, otherwise it throws. Create builds an instance holding only an "any" entry.
 */
using System.Diagnostics;

namespace Lanrobex.Domain.Models.Template;

[DebuggerDisplay("{Name} [{LocalizedValues?.Length ?? 0}]")]
public class NamedLocalizedValue
{
    /// <summary>
    /// Culture value of the fallback entry; Create stores the given text under it.
    /// </summary>
    public const string CultureNameAny = "any";

    public string Name { get; set; } = default!;
    public LocalizedValue[] LocalizedValues { get; set; } = default!;

    /// <summary>
    /// Find <see cref="LocalizedValue.Value"/> matching the <paramref name="cultureName"/>.
    /// If there's not match, return the one matching with <see cref="CultureNameAny"/>.
    /// </summary>
    /// <param name="cultureName">Culture name, ex : <c>fr-FR</c>, <c>en-GB</c></param>
    /// <returns></returns>
    public string GetLocalizedString(string cultureName)
    {
        // String equality is ordinal and case-sensitive, so "fr-fr" does not match "fr-FR", and
        // among duplicate cultures the first entry wins. A null LocalizedValues array makes
        // FirstOrDefault throw.
        var localizedValue = LocalizedValues.FirstOrDefault(o => o.Culture == cultureName);
        if (localizedValue is null)
        {
            localizedValue = LocalizedValues.FirstOrDefault(o => o.Culture == CultureNameAny);
        }

        if (localizedValue is null)
        {
            // For example, with entries for fr-FR and "any", asking for en-GB returns the "any"
            // text; if there is no "any" entry, the request throws here.
            throw new InvalidOperationException($"Cannot find localized value for culture '{cultureName}'");
        }

        return localizedValue.Value;
    }


    public static NamedLocalizedValue Create(string name, string valueAnyCulture)
    {
        return new NamedLocalizedValue
        {
            Name = name,
            LocalizedValues = new[]
            {
                new LocalizedValue
                {
                    Culture = CultureNameAny,
                    Value = valueAnyCulture
                }
            }
        };
    }
}
