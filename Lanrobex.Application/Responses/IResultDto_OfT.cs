/*
 * Adds a read-only Data payload, and because T is declared out, an IResultDto<string> converts to
 * an IResultDto<object>.
 */
namespace Lanrobex.Application.Responses;

public interface IResultDto<out T> : IResultDto
{
    T Data { get; }
}
