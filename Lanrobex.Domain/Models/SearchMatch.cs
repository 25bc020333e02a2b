/*
 * Holds a label and a string value, both set by the constructor and changeable afterwards.
 */
namespace Lanrobex.Domain.Models
{
    public class SearchMatch
    {
        public SearchMatch(string label, string valueAsString)
        {
            Label = label;
            ValueAsString = valueAsString;
        }

        public string Label { get; set; }

        public string ValueAsString { get; set; }
    }
}
