/*
 * Contact channels: SMS, the default value, or Email.
 */
namespace Lanrobex.Domain.Enum;

public enum CommunicationChannelEnum
{
    SMS,
    Email
}
