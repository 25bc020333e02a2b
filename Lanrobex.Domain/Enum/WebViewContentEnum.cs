/*
 * Web view content kinds; the values start at 2, so the default 0 names no member.
 */
namespace Lanrobex.Domain.Enum
{
    public enum WebViewContentEnum
    {
        TermsConsultation = 2,
        TermsValidation = 3,
        LegalNotice = 4
    }
}
