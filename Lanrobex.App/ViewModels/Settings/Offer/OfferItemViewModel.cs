/*
 * Holds display values for one offer in a list: id, enabled flag, name, validity text and activity
 * descriptions. Each setter raises change notification through SetProperty. The class has no other
 * logic.
 */
using Lanrobex.App.Converters;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.Application.Resources;
using CommunityToolkit.Mvvm.Input;
using Lanrobex.App.ViewModels.Base;

namespace Lanrobex.App.ViewModels.Settings.Offer;

public class OfferItemViewModel : ViewModelBase
{
	#region Id

	private Guid id;

	public Guid Id
	{
		get { return id; }
		set { SetProperty(ref id, value); }
	}

	#endregion

	#region IsEnabled

	private bool isEnabled;

	public bool IsEnabled
	{
		get { return isEnabled; }
		set { SetProperty(ref isEnabled, value); }
	}

	#endregion

	#region Name

	private string name;

	public string Name
	{
		get { return name; }
		set { SetProperty(ref name, value); }
	}

	#endregion

	#region ValidityDescription

	private string validityDescription;

	public string ValidityDescription
	{
		get { return validityDescription; }
		set { SetProperty(ref validityDescription, value); }
	}

	#endregion

	#region ActivityDescriptions

	/// <summary>
	/// A plain List, so only assigning a whole new list notifies the view. Adding to or removing
	/// from the existing list raises no event.
	/// </summary>
	private List<string> activityDescriptions;

	public List<string> ActivityDescriptions
	{
		get { return activityDescriptions; }
		set { SetProperty(ref activityDescriptions, value); }
	}

	#endregion
}
