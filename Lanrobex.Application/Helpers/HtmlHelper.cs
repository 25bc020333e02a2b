/*
 * String extensions that turn plain text into HTML for display: they wrap URLs in anchors, turn
 * line breaks into <br/>, and encode or decode entities. AsSafeHtml encodes first and converts
 * line breaks afterwards, so the <br/> tags it adds are not escaped.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;

namespace Lanrobex.Application.Helpers
{
    public static class HtmlHelper
	{
		public static string LinkifyOrganisation(this string text)
		{
			return Linkify(text, "organisation");
		}

		public static string Linkify(this string text, string linkClass = "")
		{
			// Each match fills both href and the link text through $1, and linkClass goes into the
			// class attribute exactly as passed.
			return Regex.Replace(text, 
                "((http|https|ftp)\\://[a-zA-Z0-9\\-\\.]+(\\.[a-zA-Z]{2,3})?(:[a-zA-Z0-9]*)?/?([a-zA-Z0-9\\-\\._\\?\\,\\'/\\\\\\+&amp;%\\$#\\=~])*)", 
                "<a class=\"" + linkClass + "\" target=\"_blank\" href=\"$1\">$1</a>");
		}
		
		public static string AsHtml(this string text)
		{
			if (text == null) return null;

			// Environment.NewLine is replaced first, so on platforms where it is "\r\n", each pair
			// becomes a single <br/>.
			return text.Replace(Environment.NewLine, "<br/>").Replace("\n", "<br/>");
		}

		public static string AsSafeHtml(this string text)
		{
			if (text == null) return null;

			return WebUtility.HtmlEncode(text).AsHtml();
		}

		public static string WithHtmlDecode(this string htmlText, bool trim = false)
		{
			if (htmlText == null) return null;

			string retVal = WebUtility.HtmlDecode(htmlText);
			if (trim) return retVal.Trim();
			return retVal;
		}

		public static string ToId(string prefix, Guid id, DateTime? date = null)
		{
			// The Guid is written as 32 hex digits without dashes, followed by the date's ticks
			// when a date is given.
			return prefix + id.ToString("N") + (date.HasValue ? date.Value.Ticks.ToString(System.Globalization.CultureInfo.InvariantCulture) : "");
		}
		
	}
}
