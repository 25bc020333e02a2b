using Lanrobex.App.DatabaseEntities.OrganisationData;

namespace Lanrobex.App.ViewModels
{
	/// <summary>
	/// A location of the appointment location picker, with a description (the client address) and a warning when it is unknown.
	/// </summary>
	public class LocationTextViewModel : TextItemViewModel<LocationEntity>
	{
		/// <summary>
		/// Description and HasWarning are set only here. Build a new item to change them.
		/// </summary>
		public LocationTextViewModel(LocationEntity value, string text, string description, bool hasWarning)
			: base(value, text)
		{
			Description = description;
			HasWarning = hasWarning;
		}

		public string Description { get; }

		public bool HasWarning { get; }
	}
}
