/*
 * Bindable row model for one dog in the list, made of change-notifying properties that are filled
 * from outside. Two setters do more than store a value. BirthDate also raises a change for
 * AgeString, which is computed from BirthDate and GenderEnum on every read. IsSelected broadcasts
 * a DogItemSelectedChanged message through the default weak-reference messenger whenever its value
 * really changes.
 */
using Lanrobex.App.Services.ReferenceDataService;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Base.MessageKeys;
using Lanrobex.App.ViewModels.ReferenceData;
using Lanrobex.App.ViewModels.Shared;
using Lanrobex.Application.Helpers;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Messaging;

namespace Lanrobex.App.ViewModels.Dogs.List
{
	public class DogItemViewModel : ViewModelBase
	{
		/// <summary>
		/// DogsPageViewModel uses this to open the dog's detail page and to pick the ids to
		/// archive.
		/// </summary>
		public Guid Id
		{
			get => id;
			set => SetProperty(ref id, value);
		}
		private Guid id;

		/// <summary>
		/// Archiving from the list acts only on selected items whose IsEnabled is true.
		/// </summary>
		public bool IsEnabled
		{
			get => isEnabled;
			set => SetProperty(ref isEnabled, value);
		}
		private bool isEnabled;

		public bool AggressiveConspecific
		{
			get => aggressiveConspecific;
			set => SetProperty(ref aggressiveConspecific, value);
		}
		private bool aggressiveConspecific;

		public bool AggressiveHuman
		{
			get => aggressiveHuman;
			set => SetProperty(ref aggressiveHuman, value);
		}
		private bool aggressiveHuman;

		public bool Reactive
		{
			get => reactive;
			set => SetProperty(ref reactive, value);
		}
		private bool reactive;

		public string BehaviorComment
		{
			get => behaviorComment;
			set => SetProperty(ref behaviorComment, value);
		}
		private string behaviorComment;

		/// <summary>
		/// Has no backing field and is recomputed by DisplayHelper on each read, so a change to it
		/// must be announced explicitly.
		/// </summary>
		public string AgeString => DisplayHelper.GetAgeString(BirthDate, GenderEnum);

		public DateTime? BirthDate
		{
			get => birthDate;
			set
			{
				SetProperty(ref birthDate, value);
				// Without this, views bound to AgeString would keep showing the age from the
				// previous birth date.
				OnPropertyChanged(nameof(AgeString));
			}
		}
		private DateTime? birthDate;

		public BreedViewModel Breed
		{
			get => breed;
			set => SetProperty(ref breed, value);
		}
		private BreedViewModel breed;

		public BreedViewModel BreedSecondary
		{
			get => breedSecondary;
			set => SetProperty(ref breedSecondary, value);
		}
		private BreedViewModel breedSecondary;

		public string ClientOwnerFullName
		{
			get => clientOwnerFullName;
			set => SetProperty(ref clientOwnerFullName, value);
		}
		private string clientOwnerFullName;

		public bool Fearful
		{
			get => fearful;
			set => SetProperty(ref fearful, value);
		}
		private bool fearful;

		public GenderEnum? GenderEnum
		{
			get => genderEnum;
			set => SetProperty(ref genderEnum, value);
		}
		private GenderEnum? genderEnum;

		public string GeneralComment
		{
			get => generalComment;
			set => SetProperty(ref generalComment, value);
		}
		private string generalComment;

		public bool? IsNeutered
		{
			get => isNeutered;
			set => SetProperty(ref isNeutered, value);
		}
		private bool? isNeutered;

		public bool LicenseChecked
		{
			get => licenseChecked;
			set => SetProperty(ref licenseChecked, value);
		}
		private bool licenseChecked;

		public string Name
		{
			get => name;
			set => SetProperty(ref name, value);
		}
		private string name;

		public bool VaccineChecked
		{
			get => vaccineChecked;
			set => SetProperty(ref vaccineChecked, value);
		}
		private bool vaccineChecked;

		public string VeterinaryName
		{
			get => veterinaryName;
			set => SetProperty(ref veterinaryName, value);
		}
		private string veterinaryName;

		public bool WorkWithMuzzle
		{
			get => workWithMuzzle;
			set => SetProperty(ref workWithMuzzle, value);
		}
		private bool workWithMuzzle;

		public string SearchMatch
		{
			get => searchMatch;
			set => SetProperty(ref searchMatch, value);
		}
		private string searchMatch;

		public bool IsPending
		{
			get => isPending;
			set => SetProperty(ref isPending, value);
		}
		private bool isPending;

		public AvatarItemViewModel AvatarItemViewModel
		{
			get => avatarItemViewModel;
			set => SetProperty(ref avatarItemViewModel, value);
		}
		private AvatarItemViewModel avatarItemViewModel;

		public string LevelName
		{
			get => levelName;
			set => SetProperty(ref levelName, value);
		}
		private string levelName;

		public ImageSource LevelImageSource
		{
			get => levelImageSource;
			set => SetProperty(ref levelImageSource, value);
		}
		private ImageSource levelImageSource;

		public bool IsSelected
		{
			get => isSelected;
			set
			{
				// The message is sent only when SetProperty returns true, i.e. when the value
				// differs. Setting true twice therefore sends one message.
				if (SetProperty(ref isSelected, value))
				{
					// WeakReferenceMessenger.Default is shared across the app, so every recipient
					// registered for DogItemSelectedChanged gets this item. The messenger holds
					// its recipients only weakly.
					WeakReferenceMessenger.Default.Send(new DogItemSelectedChanged(this));
				}
			}
		}
		private bool isSelected;

		/// <summary>
		/// When true, tapping the item shows the premium dialog instead of opening the detail page.
		/// </summary>
		public bool IsLocked
		{
			get => isLocked;
			set => SetProperty(ref isLocked, value);
		}
		private bool isLocked;

		public override string ToString()
		{
			// For a dog named Rex this gives "[DogItemViewModel] Rex".
			return $"[DogItemViewModel] {Name}";
		}
	}
}
