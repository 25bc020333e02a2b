/*
 * Converts HTML to plain text by parsing it with HtmlAgilityPack and walking the node tree depth
 * first. ExtractTextFromHtml starts the walk, ConvertTo handles one node according to its type,
 * and ConvertContentTo recurses into its children. All three share a running character count
 * passed by reference.
 */
using Lanrobex.Application.Extensions;
using HtmlAgilityPack;
using System;
using System.IO;

namespace Lanrobex.Application.Helpers
{
    public class HtmlExtractor
    {
        /// <summary>
        /// A maxLength of zero or less means no limit.
        /// </summary>
        public static string ExtractTextFromHtml(string html, int maxLength = 0)
        {
            var doc = new HtmlDocument();
            doc.LoadHtml(html);

            StringWriter sw = new StringWriter();
            int currentLength = 0;
            ConvertTo(doc.DocumentNode, sw, maxLength, ref currentLength);
            sw.Flush();

            var textFromHtml = sw.ToString();

            // The limit is enforced here, because text keeps being written after the running count
            // passes maxLength. For example, with maxLength 10, the single text node "Hello world"
            // is written in full (count 11) and then cut to "Hello worl".
            if (maxLength > 0)
            {
                textFromHtml = textFromHtml.SubstringSafe(0, maxLength);
            }

            return textFromHtml;
        }

        static void ConvertTo(HtmlNode node, TextWriter outText, int maxLength, ref int currentLength)
        {
            string html;
            switch (node.NodeType)
            {
                case HtmlNodeType.Comment:
                    // don't output comments
                    break;
                case HtmlNodeType.Document:
                    ConvertContentTo(node, outText, maxLength, ref currentLength);
                    break;
                case HtmlNodeType.Text:
                    // script and style must not be output
                    string parentName = node.ParentNode.Name;
                    if ((parentName == "script") || (parentName == "style"))
                        break;

                    // get text
                    html = ((HtmlTextNode)node).Text;

                    // is it in fact a special closing node output as text?
                    if (HtmlNode.IsOverlappedClosingElement(html))
                        break;

                    // check the text is meaningful and not a bunch of whitespaces
                    if (html.Trim().Length > 0)
                    {
                        // Entities such as &amp; are decoded before counting, so the count
                        // measures output characters. Whitespace-only nodes were skipped above, so
                        // "<b>a</b> <i>b</i>" yields "ab".
                        var deEntitizedHtml = HtmlEntity.DeEntitize(html);
                        outText.Write(deEntitizedHtml);
                        currentLength += deEntitizedHtml?.Length ?? 0;
                        // Reaching the limit only leaves this case; the caller still visits the
                        // remaining sibling nodes.
                        if (maxLength > 0 && currentLength >= maxLength)
                        {
                            break;
                        }
                    }
                    break;
                case HtmlNodeType.Element:
                    switch (node.Name)
                    {
                        case "p":
                            // treat paragraphs as new lines
                            string paragraph = Environment.NewLine;
                            outText.Write(paragraph);
                            currentLength += paragraph?.Length ?? 0;
                            if (maxLength > 0 && currentLength >= maxLength)
                            {
                                // Once the limit is reached, this paragraph's children are
                                // skipped, but paragraphs after it are still visited and still add
                                // their newline.
                                break;
                            }
                            if (node.HasChildNodes)
                            {
                                ConvertContentTo(node, outText, maxLength, ref currentLength);
                            }
                            break;
                        // Every other element, including br, div and li, adds no break or space of
                        // its own, so text in adjacent blocks runs together.
                        default:
                            // convert inner content
                            if (node.HasChildNodes)
                            {
                                ConvertContentTo(node, outText, maxLength, ref currentLength);
                            }
                            break;
                    }
                    break;
            }
        }

        static void ConvertContentTo(HtmlNode node, TextWriter outText, int maxLength, ref int currentLength)
        {
            foreach (HtmlNode subnode in node.ChildNodes)
            {
                ConvertTo(subnode, outText, maxLength, ref currentLength);
            }
        }
    }
}
