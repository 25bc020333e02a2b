using System.Collections.Generic;

namespace Lanrobex.Application.Responses;

#nullable disable
/// <summary>
/// A response with a list of errors
/// </summary>
public class ErrorDto
{
    /// <summary>
    /// Details has no initializer, so it stays null unless set.
    /// </summary>
    public string Message { get; set; }
    public List<ErrorDetailDto> Details { get; set; }
}
