/*
 * Pairs a label with a delegate that reads a string value from an item of type T.
 */
namespace Lanrobex.Domain.Models
{
    public class SearchFieldAccessor<T>
    {
        public SearchFieldAccessor(string fieldLabel, Func<T, string> fieldValueFunc)
        {
            FieldLabel = fieldLabel;
            FieldValueFunc = fieldValueFunc;
        }

        public string FieldLabel { get; set; }
        public Func<T, string> FieldValueFunc { get; set; }
    }
}
