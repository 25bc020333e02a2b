/*
 * Carries a single message string, which is null until assigned despite its type.
 */
namespace Lanrobex.Domain.Models;

public class SnackBarContent
{
    public string Message { get; set; } = default!;
}
