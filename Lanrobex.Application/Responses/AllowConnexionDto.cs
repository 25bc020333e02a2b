/*
 * Holds two settable strings, with nullable warnings turned off for both.
 */
#nullable disable
namespace Lanrobex.Application.Responses
{
    public class AllowConnexionDto
    {
        public string AllowConnectionCode { get; set; }
        public string StoreUrlRediction { get; set; }
    }
}
