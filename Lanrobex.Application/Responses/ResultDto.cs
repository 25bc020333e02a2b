/*
 * Carries an operation's outcome as a success flag, a message and a message code, and the generic
 * subclass adds a data payload. The factories keep the fields consistent: failures default the
 * code to 1, and successes set the message to null and the code to 0.
 */
using System.Threading.Tasks;

namespace Lanrobex.Application.Responses;

public class ResultDto : IResultDto
{
    public ResultDto() { }

    public string Message { get; set; }
    public int MessageCode { get; set; }
    public bool Succeeded { get; set; }

    public static ResultDto Fail(string message, int messageCode = 1)
    {
        return new ResultDto { Succeeded = false, Message = message, MessageCode = messageCode };
    }

    public static ResultDto Success()
    {
        return new ResultDto { Succeeded = true, Message = null, MessageCode = 0 };
    }
}

public class ResultDto<T> : ResultDto, IResultDto<T>
{
    public ResultDto() { }

    public T Data { get; set; }

    /// <summary>
    /// Declared with new to hide the base Fail, so ResultDto&lt;T&gt;.Fail returns the generic type
    /// while ResultDto.Fail still builds the non-generic one.
    /// </summary>
    public static new ResultDto<T> Fail(string message, int messageCode = 1)
    {
        return new ResultDto<T> { Succeeded = false, Message = message, MessageCode = messageCode };
    }

    /// <summary>
    /// Completes synchronously through Task.FromResult, for async signatures that return without
    /// awaiting.
    /// </summary>
    public static Task<ResultDto<T>> FailAsync(string message, int messageCode = 1)
    {
        return Task.FromResult(Fail(message, messageCode));
    }

    /// <summary>
    /// Data stays default(T), for example null for reference types or 0 for int.
    /// </summary>
    public static new ResultDto<T> Success()
    {
        return new ResultDto<T> { Succeeded = true, Message = null, MessageCode = 0 };
    }

    public static ResultDto<T> Success(T data)
    {
        return new ResultDto<T> { Succeeded = true, Data = data, Message = null, MessageCode = 0 };
    }

    public static Task<ResultDto<T>> SuccessAsync()
    {
        return Task.FromResult(Success());
    }

    public static Task<ResultDto<T>> SuccessAsync(T data)
    {
        return Task.FromResult(Success(data));
    }
}
