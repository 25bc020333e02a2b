/*
 * Represents one import message: a severity from ErrorWarningEnum, its text, whether that text is
 * HTML, and an optional family tag of None, FamilyNoDog or FamilyNoMembership. The constructor is
 * private, so instances come only from the static factories. Among the public factories, only
 * WarningHtml sets IsHtml or chooses a family. Warning and Error produce plain text tagged None.
 */
using Lanrobex.Domain.Enum;
using OneOf;
using OneOf.Types;

namespace Lanrobex.App.Services.Import.Types;

public class ErrorWarning
{
    public ErrorWarningEnum Type { get; }
    public bool IsHtml { get; }
    public string Message { get; }

    public OneOf<None, FamilyNoDog, FamilyNoMembership> Family { get; }

    private ErrorWarning(ErrorWarningEnum type, string message, bool isHtml, OneOf<None, FamilyNoDog, FamilyNoMembership> family)
    {
        Type = type;
        Message = message;
        IsHtml = isHtml;
        Family = family;
    }

    public static ErrorWarning WarningHtml(string messageHtml, OneOf<None, FamilyNoDog, FamilyNoMembership> Family)
    {
        return new ErrorWarning(ErrorWarningEnum.Warning, messageHtml, true, Family);
    }

    public static ErrorWarning Warning(string message)
    {
        return Warning(message, new None());
    }

    /// <summary>
    /// The only caller here is the public Warning overload, which passes None.
    /// </summary>
    private static ErrorWarning Warning(string message, OneOf<None, FamilyNoDog, FamilyNoMembership> family)
    {
        return new ErrorWarning(ErrorWarningEnum.Warning, message, false, family);
    }

    public static ErrorWarning Error(string message)
    {
        return Error(message, new None());
    }

    /// <summary>
    /// The only caller here is the public Error overload, which passes None.
    /// </summary>
    private static ErrorWarning Error(string message, OneOf<None, FamilyNoDog, FamilyNoMembership> family)
    {
        return new ErrorWarning(ErrorWarningEnum.Error, message, false, family);
    }
}
