/*
 * Where a request comes from: the mobile app or one of two websites.
 */
namespace Lanrobex.Domain.Enum;

public enum RequestOriginEnum
{
    MOBILE_LANROBEX,
    WEB_SITE_LANROBEX,
    WEB_SITE_ORGANISATION
}
