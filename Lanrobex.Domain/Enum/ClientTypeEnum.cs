/*
 * Client categories: active, inactive or prospect; ActiveClient is the default value.
 */
namespace Lanrobex.Domain.Enum;

public enum ClientTypeEnum
{
    ActiveClient,
    InactiveClient,
    Prospect,
}
