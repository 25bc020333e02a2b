/*
 * Holds a title and a message, both set by the constructor and changeable afterwards.
 */
namespace Lanrobex.Domain.Models;

public class TitleMessageContent
{
    public TitleMessageContent(string title, string message)
    {
        Title = title;
        Message = message;
    }
    public string Title { get; set; } = default!;

    public string Message { get; set; } = default!;
}
