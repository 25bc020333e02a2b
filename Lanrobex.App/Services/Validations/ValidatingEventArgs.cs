/*
 * Carries the error messages from ValidatableObject.Validate to Validating handlers; the list is
 * the same instance that becomes Errors.
 */
using System;
using System.Collections.Generic;

namespace Lanrobex.App.Services.Validations
{
    public class ValidatingEventArgs : EventArgs
    {
        public ValidatingEventArgs(List<string> errors)
        {
            this.Errors = errors;
        }

        public List<string> Errors { get; set; }
    }
}
