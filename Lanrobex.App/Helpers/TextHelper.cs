using System.Globalization;

namespace Lanrobex.App.Helpers;

public static class TextHelper
{
    // Hours written as plain numbers (8.50), whatever the culture of the device
    public static readonly CultureInfo PlainHourCulture = CultureInfo.InvariantCulture;

    /// <summary>
    /// Returns an empty string for a null, empty or whitespace value; otherwise the prefix is put
    /// in front, e.g. (" - ", "x") gives " - x".
    /// </summary>
    public static string PrefixIfNotNullNorWhiteSpace(string value, string prefix)
    {
        return string.IsNullOrWhiteSpace(value) ? string.Empty : prefix + value;
    }

    /// <summary>
    /// Initials shown in an avatar without image: first letter of the first two words (or the first two letters of a single word).
    /// </summary>
    public static string GetAvatarAcronym(string text)
    {
        if (string.IsNullOrWhiteSpace(text)) { return string.Empty; }

        // Spaces, hyphens and apostrophes all separate words, so "blue-sky" counts as two words.
        string[] words = text.Split(new[] { ' ', '-', '\'' }, StringSplitOptions.RemoveEmptyEntries);

        // "blue sky" gives "BS" and "x" gives "X"; any words after the second are ignored.
        string acronym = words.Length >= 2
            ? $"{words[0][0]}{words[1][0]}"
            : words[0].Substring(0, Math.Min(2, words[0].Length));

        return acronym.ToUpper();
    }
}
