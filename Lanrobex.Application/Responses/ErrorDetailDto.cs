/*
 * Describes one error entry with a field name, a numeric code and a message.
 */
namespace Lanrobex.Application.Responses;

#nullable disable
public class ErrorDetailDto
{
    public string Field { get; set; }
    public int Code { get; set; }
    public string Message { get; set; }

    public ErrorDetailDto(string field, int code, string message) 
    { 
        // An empty field becomes null and a zero code becomes 55. For example, ("", 0, m) gives
        // Field null and Code 55.
        Field = field != string.Empty ? field : null;
        Code = code != 0 ? code : 55;
        Message = message;
    }
}
