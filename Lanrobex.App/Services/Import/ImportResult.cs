using System;
using System.Text;
using System.Collections.Generic;
using Lanrobex.App.Services.Import.Types;
using Lanrobex.Domain.Enum;
using System.Linq;

namespace Lanrobex.App.Services.Import;

/// <summary>
/// Models a wrapper object that contains the outcome of an import operation.
/// </summary>
public class ImportResult {
	/// <summary>
	/// Boolean indicating successful completion of the import operation.
	/// </summary>
	public bool IsSuccess { get; set; }
	/// <summary>
	/// A collection of errors and warnings that occurred during the import operation.
	/// </summary>
	public List<ErrorWarning> ErrorWarnings { get; set; } = new List<ErrorWarning>();

	/// <summary>
	/// Parameterless constructor must be specified for the deserialization process.
	/// Use the static creator methods to instantiate an object of this type.
	/// </summary>
	protected ImportResult() { }

	/// <summary>
	/// Create a successful completion result.
	/// </summary>
	/// <returns>The value of the IsSuccess field is implicitly set to true.</returns>
	public static ImportResult Success() {
		return new ImportResult() { IsSuccess = true };
	}

	/// <summary>
	/// Create a failed operation result with an error message string.
	/// </summary>
	/// <param name="errorMessage">A non-empty string that describes the error that occurred.</param>
	/// <returns>The value of the IsSuccess field is implicitly set to false.</returns>
	public static ImportResult Fail(string errorMessage) {
		// The cast makes this call use the overload taking ErrorWarning items, because a bare null
		// would fit either Fail overload.
		return Fail([ErrorWarning.Error(errorMessage)], (IEnumerable<ErrorWarning>?)null);
	}

	/// <summary>
	/// Create a failed operation result with error and/or warning message strings.
	/// </summary>
	/// <param name="errorMessages">Zero or more non-empty strings that describe errors that occurred.</param>
	/// <param name="warningMessages">Zero or more non-empty strings that describe warnings that occurred.</param>
	/// <returns>The value of the IsSuccess field is implicitly set to false.</returns>
	public static ImportResult Fail(
		IEnumerable<string>? errorMessages = null,
		IEnumerable<string>? warningMessages = null
	) {
		IEnumerable<ErrorWarning>? errorResults = null;
		if (errorMessages != null) {
			// Empty and null messages are dropped. The query runs only when AddRange enumerates
			// it, so the caller's sequence is read at that point.
			errorResults = errorMessages.Where((message) => { return !string.IsNullOrEmpty(message); }).Select((message) => { return ErrorWarning.Error(message); });
		}
		IEnumerable<ErrorWarning>? warningResults = null;
		if (warningMessages != null) {
			warningResults = warningMessages.Where((message) => { return !string.IsNullOrEmpty(message); }).Select((message) => { return ErrorWarning.Warning(message); });
		}
		return Fail(errorResults, warningResults);
	}

	/// <summary>
	/// Create a failed operation result with error and/or warning items.
	/// </summary>
	/// <param name="errorResults">A (nullable) collection of errors that occurred.</param>
	/// <param name="warningResults">A (nullable) collection of warnings that occurred.</param>
	/// <returns>The value of the IsSuccess field is implicitly set to false.</returns>
	public static ImportResult Fail(
		IEnumerable<ErrorWarning>? errorResults = null, 
		IEnumerable<ErrorWarning>? warningResults = null
	) {
		ImportResult result = new ImportResult() { IsSuccess = false };
		if (errorResults != null) {
			// Errors are added before warnings, and each keeps its input order. A null collection
			// adds nothing, so the result can be a failure with no messages.
			result.ErrorWarnings.AddRange(errorResults);
		}
		if (warningResults != null) {
			result.ErrorWarnings.AddRange(warningResults);
		}
		return result;
	}

	/// <summary>
	/// Merge error/warning messages with IsSuccess completion state from the specified import operation result.
	/// </summary>
	/// <param name="result">The (nullable) import result that contains warnings and the IsSuccess flag.</param>
	public void Merge(ImportResult? result) {
		if (result == null) { return; }
		// Merging can only clear IsSuccess; a successful result never sets it back to true.
		if (result.IsSuccess == false) { IsSuccess = false; }
		if (result.ErrorWarnings != null) {
			// ErrorWarnings has a public setter, so it may have been set to null after
			// construction.
			if (ErrorWarnings == null) { ErrorWarnings = new List<ErrorWarning>(); }
			ErrorWarnings.AddRange(result.ErrorWarnings);
		}
	}

	/// <summary>
	/// Produces a concatenated string of all of the errors and warnings. Errors are concatenated first.
	/// </summary>
	/// <param name="errorTitle">An (optional) title string for the errors.</param>
	/// <param name="warningTitle">An (optional) title string for the warnings.</param>
	/// <returns>Returns a string suitable for display to the user.</returns>
	public string GetConcatenatedErrorWarningMessageHtml(
		string? errorTitle = null,
		string? warningTitle = null
	) {
		StringBuilder message = new StringBuilder();
		// Items whose Type is neither Error nor Warning are left out of the output.
		List<ErrorWarning> errors = ErrorWarnings.Where<ErrorWarning>((ErrorWarning errorWarning) => { return errorWarning.Type == ErrorWarningEnum.Error; }).ToList();
		List<ErrorWarning> warnings = ErrorWarnings.Where<ErrorWarning>((ErrorWarning errorWarning) => { return errorWarning.Type == ErrorWarningEnum.Warning; }).ToList();
		// A title is written only when its group has at least one item. With no items the result
		// is an empty string.
		if (errors.Count > 0) {
			if (!string.IsNullOrEmpty(errorTitle)) { message.AppendLine(errorTitle); }
			// Each message ends with Environment.NewLine, so the output also ends with one.
			foreach (ErrorWarning error in errors) { message.AppendLine(error.Message); }
		}
		if (warnings.Count > 0) {
			if (!string.IsNullOrEmpty(warningTitle)) { message.AppendLine(warningTitle); }
			foreach (ErrorWarning warning in warnings) { message.AppendLine(warning.Message); }
		}
		return message.ToString();
	}
}
