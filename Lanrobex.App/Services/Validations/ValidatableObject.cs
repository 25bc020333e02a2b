/*
 * Holds a bindable value together with a list of rules that callers add to through Validations.
 * Validate runs every rule against the current Value and collects the messages of failing rules in
 * rule order. It raises Validating with that list, then publishes it as Errors and derives IsValid
 * from it, each with a property-change notification. Setting Value notifies, raises ValueChanged,
 * and validates at once when auto-validation was requested at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.Services.Validations
{
    public class ValidatableObject<T> : ExtendedBindableObject, IValidity
    {
        private readonly List<IValidationRule<T>> _validations;
        private List<string> _errors;
        private T _value;
        private bool _isValid;
        private bool _autoValidateOnValueChanged;

        public event EventHandler ValueChanged;

        public event EventHandler<ValidatingEventArgs> Validating;

        public List<IValidationRule<T>> Validations
        {
            get { return _validations; }
        }

        public List<string> Errors
        {
            get { return _errors; }
            set
            {
                _errors = value;
                OnPropertyChanged();
            }
        }

        public virtual T Value
        {
            get { return _value; }
            set
            {
                _value = value;
                OnPropertyChanged();
                // The sender passed to ValueChanged is the new value itself, not this object.
                ValueChanged?.Invoke(value, EventArgs.Empty);
                if (_autoValidateOnValueChanged)
                {
                    Validate();
                }
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                _isValid = value;
                OnPropertyChanged();
            }
        }

        public ValidatableObject(T value = default, bool autoValidateOnValueChanged = false, bool required = false)
        {
            // The object counts as valid until the first Validate call, so no error shows before
            // validation runs.
            _isValid = true;
            _errors = new List<string>();
            _validations = new List<IValidationRule<T>>();
            _value = value;
            _autoValidateOnValueChanged = autoValidateOnValueChanged;
            // required adds no rule: callers give it to optional fields too (second phone, address lines, comments);
            // a mandatory field is checked by its own rules (DataAnnotations, IsNotNull... rules) added by its view model.
        }

        public bool Validate()
        {
            // The current list is emptied in place, which also empties it for anyone still holding
            // that instance, before a new list replaces it.
            this.Errors.Clear();
            // ToList forces every rule's Check to run once against Value. A failing rule whose
            // message is null still adds a null entry, which counts as an error.
            var results = this._validations.Where(v => !v.Check(this.Value)).Select(v => v.ValidationMessage).ToList();
            // Handlers receive the same list instance that becomes Errors, so entries they add or
            // remove change both Errors and IsValid.
            Validating?.Invoke(this, new ValidatingEventArgs(results));
            this.Errors = results ?? new();
            // Validity is derived only from the published list: one entry, even a null one, makes
            // it false.
            this.IsValid = !this.Errors.Any();
            return this.IsValid;
        }

        public void ClearErrors()
        {
            // Only the error list is replaced, and IsValid keeps its last value until the next
            // Validate.
            this.Errors = new();
        }
    }
}
