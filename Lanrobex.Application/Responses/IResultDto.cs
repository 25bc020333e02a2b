/*
 * Describes an operation outcome as a settable text message paired with a success flag.
 */
namespace Lanrobex.Application.Responses;

public interface IResultDto
{
    string Message { get; set; }
    bool Succeeded { get; set; }
}
