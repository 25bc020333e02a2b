/*
 * Holds the editable state of one activity attached to an offer: its own nullable id, the
 * activity's id and name, a deletion flag, and an optional unit limit. DeleteCommand only marks
 * the row through IsDeleted, so whatever owns these rows must act on that flag. ValidateAll checks
 * the unit count only when units are limited.
 */
using Lanrobex.App.Converters;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.Services.Validations;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;
using System.Windows.Input;

namespace Lanrobex.App.ViewModels.Settings.Offer;

public class OfferActivityViewModel : ViewModelBase
{
	#region Id

	private Guid? id;

	public Guid? Id
	{
		get { return id; }
		set { SetProperty(ref id, value); }
	}

	#endregion

	#region IsDeleted

	private bool isDeleted;

	public bool IsDeleted
	{
		get { return isDeleted; }
		set { SetProperty(ref isDeleted, value); }
	}

	#endregion

	#region HasLimitedUnits

	private bool hasLimitedUnits;

	public bool HasLimitedUnits
	{
		get { return hasLimitedUnits; }
		set { SetProperty(ref hasLimitedUnits, value); }
	}

	#endregion

	#region UnitCount

	/// <summary>
	/// Created here instead of being assigned from outside, because the setter is private and the
	/// constructor adds its validation rule to this instance.
	/// </summary>
	private ValidatableString unitCount = new ValidatableString(true);

	public ValidatableString UnitCount
	{
		get { return unitCount; }
		private set { SetProperty(ref unitCount, value); }
	}

	#endregion

	#region ActivityId

	private Guid activityId;

	public Guid ActivityId
	{
		get { return activityId; }
		set { SetProperty(ref activityId, value); }
	}

	#endregion

	#region ActivityName

	private string activityName;

	public string ActivityName
	{
		get { return activityName; }
		set { SetProperty(ref activityName, value); }
	}

	#endregion

	#region DeleteCommand

	/// <summary>
	/// The getter builds a new command on each read. The try/catch routes any exception raised by a
	/// property-change handler to the shared exception service.
	/// </summary>
	public ICommand DeleteCommand => new AsyncRelayCommand(async () =>
	{
		try
		{
			IsDeleted = true;
		}
		catch (Exception exception)
		{
			await ExceptionService.HandleExceptionAsync(exception);
		}
	});

	#endregion

	#region Constructors

	public OfferActivityViewModel()
	{
		// UnitCount.Validate runs this rule when ValidateAll is called.
		UnitCount.Validations.Add(new IsGreaterThanIntegerStringRule(0, false));
	}

	public bool ValidateAll()
	{
		// With unlimited units the unit text is ignored, so an empty or invalid value still
		// passes.
		if (!HasLimitedUnits)
			return true;

		return UnitCount.Validate();
	}

	#endregion
}
