/*
 * An Exception subtype whose only constructor passes a message to the base class.
 */
using System;

namespace Lanrobex.Application.Exceptions;

public class ApplicationDataException : Exception
{
    public ApplicationDataException(string message) : base(message)
    {
    }
}
