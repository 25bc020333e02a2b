/*
 * Holds the editable state of the dog-list filter: a birth-date range, enabled and disabled flags,
 * checkable gender items and checkable level items. InitializeAsync must run first. It stores the
 * default filter, builds the gender items from the nullable enum list and the level items from
 * non-deleted, enabled levels with their images, then copies the current filter into these
 * controls. ClearFilterAsync reloads the controls from the stored default. GetFilterAsync clones
 * the default and overwrites only the fields edited here.
 */
using System.Collections.ObjectModel;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.OrganisationDataService;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Extensions;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Filters.Dog;
using Lanrobex.Domain.Filters.OrganisationData;

namespace Lanrobex.App.ViewModels.Dogs.List;

public class DogFilterViewModel : ViewModelBase
{
	/// <summary>
	/// Set by InitializeAsync. It is the reset target for ClearFilterAsync and the clone source for
	/// GetFilterAsync, so both need InitializeAsync to have run.
	/// </summary>
	private DogFilter defaultFilter;

	public ValidatableObject<DateTime?> BirthDateMinValue
	{
		get => birthDateMinValue;
		set => SetProperty(ref birthDateMinValue, value);
	}
	private ValidatableObject<DateTime?> birthDateMinValue = new ValidatableObject<DateTime?>();

	public ValidatableObject<DateTime?> BirthDateMaxValue
	{
		get => birthDateMaxValue;
		set => SetProperty(ref birthDateMaxValue, value);
	}
	private ValidatableObject<DateTime?> birthDateMaxValue = new ValidatableObject<DateTime?>();

	public bool IncludeEnabled
	{
		get => includeEnabled;
		set => SetProperty(ref includeEnabled, value);
	}
	private bool includeEnabled;

	public bool IncludeDisabled
	{
		get => includeDisabled;
		set => SetProperty(ref includeDisabled, value);
	}
	private bool includeDisabled;

	public ObservableCollection<GenderCheckedViewModel> GenderItems
	{
		get => genderItems;
		set => SetProperty(ref genderItems, value);
	}
	private ObservableCollection<GenderCheckedViewModel> genderItems = new ObservableCollection<GenderCheckedViewModel>();

	public ObservableCollection<LevelCheckedItemViewModel> LevelItems
	{
		get => levelItems;
		set => SetProperty(ref levelItems, value);
	}
	private ObservableCollection<LevelCheckedItemViewModel> levelItems = new ObservableCollection<LevelCheckedItemViewModel>();

	public DogFilterViewModel()
	{
	}

	public async Task InitializeAsync(DogFilter defaultFilter, DogFilter currentFilter)
	{
		this.defaultFilter = defaultFilter;

		// Every gender starts unchecked; LoadValues sets the checks once all items exist.
		GenderItems = new ObservableCollection<GenderCheckedViewModel>(
			EnumExtensions.ListFromEnumNullable<GenderEnum>().Select(gender => new GenderCheckedViewModel(gender, gender.GetLabel(), false))
		);

		// Only non-deleted, enabled levels become items. A level id in the current filter with no
		// matching item is never checked, and GetFilterAsync drops it.
		List<LevelEntity> levels = await OrganisationDataService.GetAllLevelsAsync(new LevelFilter() { IncludeDeleted = false, IncludeDisabled = false });
		List<LevelCheckedItemViewModel> levelItems = new List<LevelCheckedItemViewModel>();
		foreach (LevelEntity level in levels)
		{
			// Each level awaits its own image lookup in turn, so ten levels means ten sequential
			// calls.
			OrganisationImageEntity organisationImage = await OrganisationDataService.FindOrganisationImageAsync(level.OrganisationImageId);
			levelItems.Add(new LevelCheckedItemViewModel()
			{
				ImageSource = ImageHelper.Base64ToImageSource(organisationImage.ImageBase64),
				Text = level.Name,
				Value = level,
			});
		}
		// The whole list is assigned once, after all images are loaded, instead of adding items
		// one by one.
		LevelItems = new ObservableCollection<LevelCheckedItemViewModel>(levelItems);

		// Must come after both collections are built, because it sets IsChecked on their items.
		LoadValues(currentFilter);
	}

	private void LoadValues(DogFilter filter)
	{
		IncludeEnabled = filter.IncludeEnabled;
		IncludeDisabled = filter.IncludeDisabled;

		// Writes into the existing wrappers and keeps the same instances.
		BirthDateMinValue.Value = filter.BirthDateMinValue;
		BirthDateMaxValue.Value = filter.BirthDateMaxValue;

		foreach (GenderCheckedViewModel item in GenderItems)
		{
			// A null Genders list is treated like an empty one: every gender ends up unchecked.
			item.IsChecked = filter.Genders != null && filter.Genders.Contains(item.Value);
		}

		foreach (LevelCheckedItemViewModel item in LevelItems)
		{
			item.IsChecked = filter.LevelIds != null && filter.LevelIds.Contains(item.Value.Id);
		}
	}

	public Task ClearFilterAsync()
	{
		LoadValues(defaultFilter);

		return Task.CompletedTask;
	}

	public Task<DogFilter> GetFilterAsync()
	{
		// Starting from the default's clone means filter fields this view does not edit keep their
		// default values.
		DogFilter dogFilter = defaultFilter.Clone() as DogFilter;

		dogFilter.BirthDateMinValue = BirthDateMinValue.Value;
		dogFilter.BirthDateMaxValue = BirthDateMaxValue.Value;

		dogFilter.IncludeEnabled = IncludeEnabled;
		dogFilter.IncludeDisabled = IncludeDisabled;

		// With nothing checked, Genders and LevelIds come back as empty lists, not null.
		dogFilter.Genders = GenderItems
			.Where(item => item.IsChecked)
			.Select(item => item.Value)
			.ToList();

		dogFilter.LevelIds = LevelItems
			.Where(item => item.IsChecked)
			.Select(item => item.Value.Id)
			.ToList();

		return Task.FromResult(dogFilter);
	}
}
