using System.Globalization;
using System.Text;
using Lanrobex.Application.Extensions;

namespace Lanrobex.App.Converters;

/// <summary>
/// Turns text marked with HighlightDelimiter pairs into coloured spans, and adds or strips those
/// marks in plain strings.
/// </summary>
public class StringToHighlightFormattedStringConverter : IValueConverter
{
    public const string HighlightDelimiter = "|§|";
    /// <summary>
    /// These colours are read once, at type initialisation. App.CurrentApp must therefore exist
    /// before first use, and later resource changes are not picked up.
    /// </summary>
    static Color HighlightBackgroundColor = App.CurrentApp.GetColorFromRessource("HighlightBackgroundColor");
    static Color HighlightTextColor = App.CurrentApp.GetColorFromRessource("TextColor");
    // je crée un tableau pour le string.Split() (Pas besoin du \ car c'est un | seul)
    public static string[] HighlightDelimiters = new[] { "|§|" };

    public object? Convert(object? value, Type targetType, object? parameter, CultureInfo? culture)
    {
        // le null ! permet de dire à Rider que la variable n'est pas NULL pour éviter l'avertissement. Sinon il dit que la variable risque d'être null lors du Return en bas
        if (value == null || value is not string)
            return null; // Je laisse à null pour éviter d'envoyer un FormattedString vide (génère un warning dans bindableProperty)
        // Convert passes no colour or font size, so plain spans keep the Span defaults.
        return ConvertFrom((value as string)!);
    }

    /// <summary>
    /// Converts a string containing HighlightDelimiter to a FormattedString with the correct color
    /// </summary>
    /// <param name="text"></param>
    /// <param name="defaultTextColor"></param>
    public static FormattedString ConvertFrom(string text, Color defaultTextColor = null, double? fontSize = null)
    {
        // Text without a delimiter becomes a single span, and fontSize is not applied on this
        // path.
        if (!text.Contains(HighlightDelimiter))
            return new FormattedString { Spans = { new Span { Text = text, TextColor = defaultTextColor } } };
        var formattedString = new FormattedString();
        // Delimiters alternate open and close, so even indexes are plain and odd ones are
        // highlighted. For example, "a|§|b|§|c" splits to ["a","b","c"] and only "b" is
        // highlighted. Empty parts are kept so this parity holds when the text starts with a mark
        // or two marks touch.
        var words = text.Split(HighlightDelimiters, StringSplitOptions.None);
        for (var i = 0; i < words.Length; i++)
        {
            if (i % 2 == 0)
            {
                var span = new Span { Text = words[i], TextColor = defaultTextColor };
                if (fontSize.HasValue)
                    span.FontSize = fontSize.Value;

                formattedString.Spans.Add(span);
            }
            else
            {
                var span = new Span { Text = words[i], TextColor = HighlightTextColor, BackgroundColor = HighlightBackgroundColor };

                if (fontSize.HasValue)
                    span.FontSize = fontSize.Value;

                formattedString.Spans.Add(span);
            }
        }

        return formattedString;
    }

    public object? ConvertBack(object? value, Type targetType, object? parameter, CultureInfo? culture)
    {
        throw new NotImplementedException();
    }

    /// <summary>
    /// Returns a string without any HighlightDelimiter
    /// </summary>
    /// <param name="formattedString"></param>
    /// <returns></returns>
    public static string ClearHighlight(string formattedString)
    {
        // Null and empty input are returned unchanged.
        if (string.IsNullOrEmpty(formattedString))
            return formattedString;
        return formattedString.Replace(HighlightDelimiter, string.Empty);
    }

    /// <summary>
    /// Add HighlightDelimiter to <paramref name="text"/> in <paramref name="unformattedValue"/>. IndexOf ignore case and accent.
    /// New text is returning with the original case from the <paramref name="unformattedValue"/>
    /// </summary>
    /// <param name="unformattedValue"></param>
    /// <param name="text"></param>
    /// <param name="found"></param>
    /// <returns></returns>
    public static string AddHighlight(string unformattedValue, string text, out bool found)
    {
        // When text does not occur, the input is returned unchanged and found is false. Text must
        // not be null.
        if (unformattedValue.IndexOfCaseAccentInsensitive(text) != -1)
        {
            // replace accent with unaccent
            var unaccentValue = unformattedValue.ToLowerNoAccent();
            var unaccentText = text.ToLowerNoAccent();

            // The pieces come from the lowered, unaccented copy, but their lengths are used as
            // offsets into the original. This relies on ToLowerNoAccent keeping the string length.
            // Example: value "Élan" with text "el" splits as ["", "an"] and gives "|§|Él|§|an".
            var words = unaccentValue.Split(new[] { unaccentText }, StringSplitOptions.None);
            var stringBuilder = new StringBuilder();
            var wordsIndex = 0;
            for (var i = 0; i < words.Length; i++)
            {
                stringBuilder.Append(unformattedValue.Substring(wordsIndex, words[i].Length));
                wordsIndex += words[i].Length;
                if (i < words.Length - 1)
                {
                    // on peut pas juste add le text parce que le text peut avoir une casse différente
                    var replacement = unformattedValue.Substring(wordsIndex, text.Length);
                    stringBuilder.Append($"{HighlightDelimiter}{replacement}{HighlightDelimiter}");
                    wordsIndex += replacement.Length;
                }
            }
            
            found = true;
            return stringBuilder.ToString();
        }

        found = false;
        return unformattedValue;
    }

    /// <summary>
    /// Add HighlightDelimiter and removes old ones
    /// </summary>
    /// <param name="value"></param>
    /// <param name="text"></param>
    /// <param name="found"></param>
    /// <returns></returns>
    public static string ReplaceHighlight(string value, string text, out bool found)
    {
        // Clearing first stops old marks from nesting around the new ones or shifting the match
        // offsets.
        return AddHighlight(ClearHighlight(value), text, out found);
    }
}
