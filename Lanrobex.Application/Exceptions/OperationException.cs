/*
 * An Exception subtype whose single constructor only forwards a message.
 */
using System;

namespace Lanrobex.Application.Exceptions;

public class OperationException : Exception
{
    public OperationException(string message) : base(message)
    {
    }
}
