/*
 * An Exception subtype that adds nothing beyond forwarding its message to Exception.
 */
using System;

namespace Lanrobex.Application.Exceptions;

public class UnexpectedResultException : Exception
{
    public UnexpectedResultException(string message) : base(message)
    {
    }
}
