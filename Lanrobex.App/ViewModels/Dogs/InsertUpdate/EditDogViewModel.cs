using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.Configuration;
using Lanrobex.App.DatabaseEntities.Dog;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.DatabaseEntities.ReferenceData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services;
using Lanrobex.App.Services.Dog;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.ViewModels.Dogs.Detail;
using Lanrobex.App.ViewModels.ReferenceData;
using Lanrobex.App.Views.Settings.OrganisationFieldConfiguration;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Responses;
using Lanrobex.Application.Responses.Dog;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Maui.Controls;
using Syncfusion.Maui.Buttons;
using ImageCropperResult = Lanrobex.App.Controls.ImageCropperResult;

namespace Lanrobex.App.ViewModels.Dogs.InsertUpdate
{
    /// <summary>
    /// Represents the ViewModel for editing a dog's information.
    /// </summary>
    public class EditDogViewModel : ViewModelBase
    {
        public const int PhotoMaxCropedWidth = 200;

        public const int PhotoMaxCropedHeight = 200;

        private Guid? dogId;
        private bool aggressiveConspecific;
        private bool aggressiveHuman;
        private bool reactive;
        private ValidatableObject<DateTime?> birthDate = new ValidatableObject<DateTime?>(null, false);
        private LevelCheckedItemViewModel level;
        private List<LevelCheckedItemViewModel> levels;
        private BreedViewModel breed;
        private BreedViewModel breedSecondary;
        private List<BreedViewModel> breeds;
        private OriginViewModel origin;
        private List<OriginViewModel> origins;

        /// <summary>
        /// Gets or sets the client owner ID.
        /// </summary>
        private Guid? clientOwnerId;

        /// <summary>
        /// Gets or sets the value indicating whether the dog is fearful.
        /// </summary>
        private bool fearful;

        /// <summary>
        /// Gets or sets the value indicating whether the dog works with a muzzle.
        /// </summary>
        private bool workWithMuzzle;

        /// <summary>
        /// Gets or sets the dog's gender.
        /// </summary>
        private GenderItemViewModel gender;

        /// <summary>
        /// Gets or sets the list of available genders.
        /// </summary>
        private List<GenderItemViewModel> genders = new List<GenderItemViewModel>
    {
        new GenderItemViewModel(GenderEnum.Female, Resources_Strings.Gender_Female, ResourceHelper.GetImageSource("female_24px.png")),
        new GenderItemViewModel(GenderEnum.Male, Resources_Strings.Gender_Male, ResourceHelper.GetImageSource("male_24px.png")),
        new GenderItemViewModel(null, Resources_Strings.Generic_Unknown, ResourceHelper.GetImageSource("help.png"))
    };

        /// <summary>
        /// Gets or sets the list of segments for "IsNeutered" property.
        /// </summary>
        private List<SfSegmentItem> isNeuteredSegments = new List<SfSegmentItem>
    {
        new SfSegmentItem() { Text = Resources_Strings.FieldLabel_Dogs_IsNeutered_False },
        new SfSegmentItem() { Text = Resources_Strings.FieldLabel_Dogs_IsNeutered_Indeterminate },
        new SfSegmentItem() { Text = Resources_Strings.FieldLabel_Dogs_IsNeutered_True }
    };

        /// <summary>
        /// Gets or sets the selected segment index for "IsNeutered" property.
        /// </summary>
        private int isNeuteredSelectedSegmentIndex = 1;

        /// <summary>
        /// Gets or sets the value indicating whether the dog has a license.
        /// </summary>
        private bool licenseChecked;

        /// <summary>
        /// Gets or sets the value indicating whether the dog has received vaccines.
        /// </summary>
        private bool vaccineChecked;

        /// <summary>
        /// Gets or sets the dog's name.
        /// </summary>
        private ValidatableString name = new ValidatableString(true);

        /// <summary>
        /// Indicates whether the photo has been changed.
        /// </summary>
        private bool hasPhotoChanged;

        private string photoBase64;
        private ImageSource photoImageSource;
        private ValidatableString veterinaryName = new ValidatableString(true);
        private ValidatableString generalComment = new ValidatableString(true);
        private ValidatableString behaviorComment = new ValidatableString(true);

        // Visibility properties for each field control
        private bool isVisible_AggressiveConspecific;

        private bool isVisible_AggressiveHuman;
        private bool isVisible_Reactive;
        private bool isVisible_BirthDate;
        private bool isVisible_Breed;
        private bool isVisible_BreedSecondary;
        private bool isVisible_Origin;
        private bool isVisible_ClientOwner;
        private bool isVisible_Fearful;
        private bool isVisible_WorkWithMuzzle;
        private bool isVisible_Gender;
        private bool isVisible_IsNeutered;
        private bool isVisible_LicenseChecked;
        private bool isVisible_Name;
        private bool isVisible_OrganisationImageIdPhoto;
        private bool isVisible_VaccineChecked;
        private bool isVisible_VeterinaryName;
        private bool isVisible_GeneralComment;
        private bool isVisible_BehaviorComment;

        /// <summary>
        /// Gets a value indicating whether a new dog is being inserted.
        /// </summary>
        public bool IsInsert => !DogId.HasValue;

        /// <summary>
        /// Gets the command to navigate to organisation field configurations page.
        /// </summary>
        public ICommand DisplayMoreFieldsCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                var page = new OrganisationFieldConfigurationsPage("Dogs");
                var dialogResult = await this.NavigationService.PushWithResultAsync<OKCancelEnum>(page, true);
                if (dialogResult == OKCancelEnum.OK)
                {
                    // Refresh field visibility after configuration changes
                    await RefreshFieldVisibilityAsync();
                }
            }
            catch (Exception ex)
            {
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        /// <summary>
        /// Gets or sets the dog's unique identifier.
        /// </summary>
        public Guid? DogId
        {
            get => this.dogId;
            private set
            {
                // IsInsert derives from DogId, so it needs its own notification.
                this.SetProperty(ref this.dogId, value);
                OnPropertyChanged(nameof(IsInsert));
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dog is aggressive towards other dogs.
        /// </summary>
        public bool AggressiveConspecific
        {
            get => this.aggressiveConspecific;
            set => this.SetProperty(ref this.aggressiveConspecific, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dog is aggressive towards humans.
        /// </summary>
        public bool AggressiveHuman
        {
            get => this.aggressiveHuman;
            set => this.SetProperty(ref this.aggressiveHuman, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the dog is reactive.
        /// </summary>
        public bool Reactive
        {
            get => this.reactive;
            set => this.SetProperty(ref this.reactive, value);
        }

        /// <summary>
        /// Gets or sets the dog's birth date.
        /// </summary>
        public ValidatableObject<DateTime?> BirthDate
        {
            get => this.birthDate;
            set => this.SetProperty(ref this.birthDate, value);
        }

        /// <summary>
        /// Gets or sets the dog's Level.
        /// </summary>
        public LevelCheckedItemViewModel Level
        {
            get => this.level;
            set => this.SetProperty(ref this.level, value);
        }

        /// <summary>
        /// Gets or sets the list of Level.
        /// </summary>
        public List<LevelCheckedItemViewModel> Levels
        {
            get => levels;
            set => SetProperty(ref levels, value);
        }

        /// <summary>
        /// Gets or sets the dog's breed.
        /// </summary>
        public BreedViewModel Breed
        {
            get => this.breed;
            set => this.SetProperty(ref this.breed, value);
        }

        /// <summary>
        /// Gets or sets the dog's secondary breed.
        /// </summary>
        public BreedViewModel BreedSecondary
        {
            get => this.breedSecondary;
            set => this.SetProperty(ref this.breedSecondary, value);
        }

        /// <summary>
        /// Gets or sets the list of breeds.
        /// </summary>
        public List<BreedViewModel> Breeds
        {
            get => this.breeds;
            set => this.SetProperty(ref this.breeds, value);
        }

        /// <summary>
        /// Gets or sets the dog's geographic origins.
        /// </summary>
        public OriginViewModel Origin
        {
            get => this.origin;
            set => this.SetProperty(ref origin, value);
        }

        /// <summary>
        /// Gets or sets the list of dog's geographic origins.
        /// </summary>
        public List<OriginViewModel> Origins
        {
            get => this.origins;
            set => this.SetProperty(ref origins, value);
        }

        /// <summary>
        /// Gets or sets the client owner ID.
        /// </summary>
        public Guid? ClientOwnerId
        {
            get => this.clientOwnerId;
            set => this.SetProperty(ref clientOwnerId, value);
        }

        /// <summary>
        /// Gets or sets the value indicating whether the dog is fearful.
        /// </summary>
        public bool Fearful
        {
            get => this.fearful;
            set => this.SetProperty(ref fearful, value);
        }

        /// <summary>
        /// Gets or sets the value indicating whether the dog works with a muzzle.
        /// </summary>
        public bool WorkWithMuzzle
        {
            get => this.workWithMuzzle;
            set => this.SetProperty(ref this.workWithMuzzle, value);
        }

        /// <summary>
        /// Gets or sets the dog's gender.
        /// </summary>
        public GenderItemViewModel Gender
        {
            get => this.gender;
            set => this.SetProperty(ref this.gender, value);
        }

        /// <summary>
        /// Gets or sets the list of genders.
        /// </summary>
        public List<GenderItemViewModel> Genders
        {
            get => this.genders;
            set => this.SetProperty(ref this.genders, value);
        }

        /// <summary>
        /// Gets or sets the list of segments for "IsNeutered" property.
        /// </summary>
        public List<SfSegmentItem> IsNeuteredSegments => this.isNeuteredSegments;

        /// <summary>
        /// Gets or sets the selected index for "IsNeutered" segments.
        /// </summary>
        public int IsNeuteredSelectedSegmentIndex
        {
            get => this.isNeuteredSelectedSegmentIndex;
            set
            {
                // SetProperty returns true only on an actual change. IsNeutered derives from the
                // index, so both bindings are notified together.
                if (this.SetProperty(ref this.isNeuteredSelectedSegmentIndex, value))
                {
                    OnPropertyChanged(nameof(this.IsNeutered));
                }
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the dog is neutered.
        /// </summary>
        public bool? IsNeutered
        {
            // The index follows the order of IsNeuteredSegments: 0 False, 1 Indeterminate, 2 True.
            // Any other index, for example -1, throws.
            get => this.IsNeuteredSelectedSegmentIndex switch
            {
                0 => false,
                1 => default(bool?),
                2 => true,
                _ => throw new OperationException($"Unsupported {nameof(this.IsNeuteredSelectedSegmentIndex)}. Value {this.IsNeuteredSelectedSegmentIndex} is unexpected")
            };
            set
            {
                // This is the inverse of the getter: null gives 1, true gives 2 and false gives 0.
                // It goes through IsNeuteredSelectedSegmentIndex so that both properties raise
                // change notifications.
                var selectedIndex = value == null ? 1 : (value.Value == true ? 2 : 0);
                this.IsNeuteredSelectedSegmentIndex = selectedIndex;
            }
        }

        /// <summary>
        /// Gets or sets the value indicating whether the dog has a license.
        /// </summary>
        public bool LicenseChecked
        {
            get => this.licenseChecked;
            set => this.SetProperty(ref this.licenseChecked, value);
        }

        /// <summary>
        /// Gets or sets the value indicating whether the dog has received vaccines.
        /// </summary>
        public bool VaccineChecked
        {
            get => this.vaccineChecked;
            set => this.SetProperty(ref this.vaccineChecked, value);
        }

        /// <summary>
        /// Gets or sets the dog's name.
        /// </summary>
        public ValidatableString Name
        {
            get => this.name;
            set => this.SetProperty(ref this.name, value);
        }

        /// <summary>
        /// Gets or sets the veterinary name.
        /// </summary>
        public ValidatableString VeterinaryName
        {
            get => this.veterinaryName;
            set => this.SetProperty(ref this.veterinaryName, value);
        }

        /// <summary>
        /// Gets or sets the general comment.
        /// </summary>
        public ValidatableString GeneralComment
        {
            get => this.generalComment;
            set => this.SetProperty(ref this.generalComment, value);
        }

        /// <summary>
        /// Gets or sets the behavior comment.
        /// </summary>
        public ValidatableString BehaviorComment
        {
            get => this.behaviorComment;
            set => this.SetProperty(ref this.behaviorComment, value);
        }

        /// <summary>
        /// Gets or sets the dog photo.
        /// </summary>
        public ImageSource PhotoImageSource
        {
            get => this.photoImageSource;
            set => this.SetProperty(ref this.photoImageSource, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the AggressiveConspecific field should be visible.
        /// </summary>
        public bool IsVisible_AggressiveConspecific
        {
            get => this.isVisible_AggressiveConspecific;
            set => this.SetProperty(ref this.isVisible_AggressiveConspecific, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the AggressiveHuman field should be visible.
        /// </summary>
        public bool IsVisible_AggressiveHuman
        {
            get => this.isVisible_AggressiveHuman;
            set => this.SetProperty(ref this.isVisible_AggressiveHuman, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Reactive field should be visible.
        /// </summary>
        public bool IsVisible_Reactive
        {
            get => this.isVisible_Reactive;
            set => this.SetProperty(ref this.isVisible_Reactive, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the BirthDate field should be visible.
        /// </summary>
        public bool IsVisible_BirthDate
        {
            get => this.isVisible_BirthDate;
            set => this.SetProperty(ref this.isVisible_BirthDate, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Breed field should be visible.
        /// </summary>
        public bool IsVisible_Breed
        {
            get => this.isVisible_Breed;
            set => this.SetProperty(ref this.isVisible_Breed, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the BreedSecondary field should be visible.
        /// </summary>
        public bool IsVisible_BreedSecondary
        {
            get => this.isVisible_BreedSecondary;
            set => this.SetProperty(ref this.isVisible_BreedSecondary, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Origin field should be visible.
        /// </summary>
        public bool IsVisible_Origin
        {
            get => this.isVisible_Origin;
            set => this.SetProperty(ref this.isVisible_Origin, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the ClientOwner field should be visible.
        /// </summary>
        public bool IsVisible_ClientOwner
        {
            get => this.isVisible_ClientOwner;
            set => this.SetProperty(ref this.isVisible_ClientOwner, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Fearful field should be visible.
        /// </summary>
        public bool IsVisible_Fearful
        {
            get => this.isVisible_Fearful;
            set => this.SetProperty(ref this.isVisible_Fearful, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the WorkWithMuzzle field should be visible.
        /// </summary>
        public bool IsVisible_WorkWithMuzzle
        {
            get => this.isVisible_WorkWithMuzzle;
            set => this.SetProperty(ref this.isVisible_WorkWithMuzzle, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Gender field should be visible.
        /// </summary>
        public bool IsVisible_Gender
        {
            get => this.isVisible_Gender;
            set => this.SetProperty(ref this.isVisible_Gender, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the IsNeutered field should be visible.
        /// </summary>
        public bool IsVisible_IsNeutered
        {
            get => this.isVisible_IsNeutered;
            set => this.SetProperty(ref this.isVisible_IsNeutered, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the LicenseChecked field should be visible.
        /// </summary>
        public bool IsVisible_LicenseChecked
        {
            get => this.isVisible_LicenseChecked;
            set => this.SetProperty(ref this.isVisible_LicenseChecked, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the Name field should be visible.
        /// </summary>
        public bool IsVisible_Name
        {
            get => this.isVisible_Name;
            set => this.SetProperty(ref this.isVisible_Name, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the OrganisationImageIdPhoto field should be visible.
        /// </summary>
        public bool IsVisible_OrganisationImageIdPhoto
        {
            get => this.isVisible_OrganisationImageIdPhoto;
            set => this.SetProperty(ref this.isVisible_OrganisationImageIdPhoto, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the VaccineChecked field should be visible.
        /// </summary>
        public bool IsVisible_VaccineChecked
        {
            get => this.isVisible_VaccineChecked;
            set => this.SetProperty(ref this.isVisible_VaccineChecked, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the VeterinaryName field should be visible.
        /// </summary>
        public bool IsVisible_VeterinaryName
        {
            get => this.isVisible_VeterinaryName;
            set => this.SetProperty(ref this.isVisible_VeterinaryName, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the GeneralComment field should be visible.
        /// </summary>
        public bool IsVisible_GeneralComment
        {
            get => this.isVisible_GeneralComment;
            set => this.SetProperty(ref this.isVisible_GeneralComment, value);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the BehaviorComment field should be visible.
        /// </summary>
        public bool IsVisible_BehaviorComment
        {
            get => this.isVisible_BehaviorComment;
            set => this.SetProperty(ref this.isVisible_BehaviorComment, value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="EditDogViewModel"/> class.
        /// </summary>
        public EditDogViewModel()
        {
            AddValidations();
        }

        /// <summary>
        /// Adds validation rules for the dog fields.
        /// </summary>
        private void AddValidations()
        {
            // A fresh DogDto is built on each validation, so the rule always sees the current
            // Name.Value. MemberName is taken from DogEntity, so DogDto must expose a property
            // with that same name carrying the annotations.
            ValidationContext GetValidationContext()
            {
                var item = new DogDto();
                item.Name = this.Name.Value;
                return new ValidationContext(item) { MemberName = nameof(DogEntity.Name), DisplayName = Resources_Strings.FieldLabel_Dogs_Name };
            }

            this.Name.Validations.Add(new DataAnnotationValidationRule<string>(GetValidationContext));
        }

        /// <summary>
        /// Validates all fields of the dog form.
        /// </summary>
        /// <returns>ValidationResult object containing the result of the validation process.</returns>
        public ResultDto ValidateAll()
        {
            // The checks stop at the first failure, so only one message is returned. A missing
            // Level is reported before Name and BirthDate.
            if (this.Level == null)
            {
                return ResultDto.Fail(Resources_Strings.EditDog_Error_No_Level);
            }
            if (!this.Name.Validate())
            {
                return ResultDto.Fail(Resources_Strings.EditDog_Error_No_Name);
            }
            if (!this.BirthDate.Validate())
            {
                return ResultDto.Fail(Resources_Strings.EditDog_Error_InvalidBirthDate);
            }

            return ResultDto.Success();
        }

        /// <summary>
        /// Initializes the view model with the provided dog ID asynchronously.
        /// </summary>
        /// <param name="dogId">The unique identifier of the dog.</param>
        public async Task InitializeAsync(Guid? dogId = null)
        {
            // DogId is set first so IsInsert is correct before anything below awaits.
            this.DogId = dogId;

            // The reference lists are loaded only on the first call. Later calls reuse them, and
            // the lookups below match against these instances.
            if (this.Breeds == null)
            {
                var tableEntities = await this.ReferenceDataService.GetAllBreedsAsync();
                this.Breeds = tableEntities
                    .Select(entity => BreedViewModel.ConvertFrom(entity))
                    .OrderBy(vm => vm.Name)
                    .ToList();
            }

            if (this.Levels == null)
            {
                // Only enabled, non-deleted levels are loaded. A dog whose current level has since
                // been disabled gets a null Level, and ValidateAll then fails with the no-level
                // message.
                this.Levels = (await PopupEditDogLevelViewModel.BuildLevelCheckedItemViewModelsAsync()).ToList();
            }

            if (this.Origins == null)
            {
                // Ordering by the bool puts false first, so Other sorts last and the rest follow
                // alphabetically by name.
                this.Origins = Enum.GetValues(typeof(OriginEnum))
                  .Cast<OriginEnum>()
                  .Select(originEnum => OriginViewModel.ConvertFrom(originEnum))
                  .OrderBy(vm => vm.OriginEnum == OriginEnum.Other)
                  .ThenBy(vm => vm.Name)
                  .ToList();
            }

            OrganisationImageEntity imageEntity = null;
            if (DogId.HasValue)
            {
                // An edit requires both the dog and the dog level named by CurrentDogLevelId to
                // exist locally; otherwise loading throws.
                var dogEntity = await this.DogService.FindAsync(DogId.Value);
                if (dogEntity == null)
                {
                    throw new ApplicationDataException($"Invalid data : No local dog found with Id='{this.DogId.Value}'");
                }
                var dogLevelEntity = await this.DogService.FindDogLevelAsync(dogEntity.CurrentDogLevelId);
                if (dogLevelEntity == null)
                {
                    throw new ApplicationDataException($"Invalid data : No local dogLevel found with Id='{dogEntity.CurrentDogLevelId}'");
                }

                imageEntity = await this.OrganisationDataService.FindOrganisationImageAsync(dogEntity.OrganisationImageIdPhoto);

                this.AggressiveConspecific = dogEntity.AggressiveConspecific;
                this.Reactive = dogEntity.Reactive;
                this.AggressiveHuman = dogEntity.AggressiveHuman;
                this.BirthDate.Value = dogEntity.BirthDate;
                // A breed id missing from Breeds leaves the selection null. GetDogChangeAsync then
                // writes a null BreedId, so the stored breed is dropped on save. The same applies
                // to BreedSecondary and Origin.
                this.Breed = dogEntity.BreedId != null ? Breeds.FirstOrDefault(breed => breed.Id == dogEntity.BreedId!.Value) : null;
                this.BreedSecondary = dogEntity.BreedIdSecondary != null ? Breeds.FirstOrDefault(breed => breed.Id == dogEntity.BreedIdSecondary!.Value) : null;
                this.ClientOwnerId = dogEntity.ClientIdOwner;
                this.Fearful = dogEntity.Fearful;
                this.WorkWithMuzzle = dogEntity.WorkWithMuzzle;
                // First throws if the stored gender matches none of the three Genders entries. A
                // null gender matches the unknown entry.
                this.Gender = this.Genders.First(gender => gender.Value == dogEntity.GenderEnum);
                // This assigns through the segment index, so a null value selects the
                // Indeterminate segment.
                this.IsNeutered = dogEntity.IsNeutered;
                this.LicenseChecked = dogEntity.LicenseChecked;
                this.Name.Value = dogEntity.Name;
                this.PhotoImageSource = ImageHelper.Base64ToImageSource(imageEntity?.ImageBase64);
                // The stored image data is kept so that a save without a new photo keeps the
                // existing photo id.
                this.photoBase64 = imageEntity?.ImageBase64;
                // Resetting the flag makes GetPhotoChange return null until SetNewPhotoAsync is
                // called.
                this.hasPhotoChanged = false;
                this.VaccineChecked = dogEntity.VaccineChecked;
                this.VeterinaryName.Value = dogEntity.VeterinaryName;
                this.GeneralComment.Value = dogEntity.GeneralComment;
                this.BehaviorComment.Value = dogEntity.BehaviorComment;
                // A level that is no longer listed leaves Level null; see the note on ValidateAll.
                this.Level = this.Levels.FirstOrDefault(level => level.Value.Id == dogLevelEntity.LevelId);
                this.Origin = this.Origins.FirstOrDefault(origin => origin.OriginEnum == dogEntity.OriginEnum);
            }

            // Refresh field visibility based on current configuration
            await RefreshFieldVisibilityAsync();
        }

        /// <summary>
        /// Refreshes the visibility of all fields based on the current organisation field configuration.
        /// </summary>
        private async Task RefreshFieldVisibilityAsync()
        {
            // The table name must match the one passed to OrganisationFieldConfigurationsPage in
            // DisplayMoreFieldsCommand.
            var configurations = await this.ConfigurationService.GetAllOrganisationFieldConfigurationsByTableNameAsync("Dogs");
            IsVisible_AggressiveConspecific = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.AggressiveConspecific));
            IsVisible_AggressiveHuman = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.AggressiveHuman));
            IsVisible_Reactive = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.Reactive));
            IsVisible_BirthDate = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.BirthDate));
            // Breed, BreedSecondary, Origin and Gender use view-model property names as keys, and
            // ClientOwner is a literal string rather than an entity column. Renaming any of these
            // properties changes the configuration key it looks up.
            IsVisible_Breed = this.ConfigurationService.IsFieldVisible(configurations, nameof(this.Breed));
            IsVisible_BreedSecondary = this.ConfigurationService.IsFieldVisible(configurations, nameof(this.BreedSecondary));
            IsVisible_Origin = this.ConfigurationService.IsFieldVisible(configurations, nameof(this.Origin));
            IsVisible_ClientOwner = this.ConfigurationService.IsFieldVisible(configurations, "ClientOwner");
            IsVisible_Fearful = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.Fearful));
            IsVisible_WorkWithMuzzle = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.WorkWithMuzzle));
            IsVisible_Gender = this.ConfigurationService.IsFieldVisible(configurations, nameof(this.Gender));
            IsVisible_IsNeutered = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.IsNeutered));
            IsVisible_LicenseChecked = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.LicenseChecked));
            IsVisible_Name = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.Name));
            IsVisible_OrganisationImageIdPhoto = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.OrganisationImageIdPhoto));
            IsVisible_VaccineChecked = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.VaccineChecked));
            IsVisible_VeterinaryName = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.VeterinaryName));
            IsVisible_GeneralComment = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.GeneralComment));
            IsVisible_BehaviorComment = this.ConfigurationService.IsFieldVisible(configurations, nameof(DogEntity.BehaviorComment));
        }

        /// <summary>
        /// Sets a new cropped photo to display in the dog photo area.
        /// </summary>
        /// <param name="cropResult">The result of the cropped image.</param>
        public async Task SetNewPhotoAsync(ImageCropperResult cropResult)
        {
            await Task.CompletedTask;
            // A null crop result clears the photo. The flag is still set, so the removal is
            // written on save.
            this.PhotoImageSource = cropResult == null ? null : ImageHelper.Base64ToImageSource(cropResult.ImageBase64);
            this.photoBase64 = cropResult?.ImageBase64;
            this.hasPhotoChanged = true;
        }

        /// <summary>
        /// Retrieves dog change details, not already saved on database.
        /// </summary>
        /// <param name="clientId">The Client ID of the dog's owner.</param>
        /// <returns>The dog change details.</returns>
        public async Task<DogChange> GetDogChangeAsync(Guid clientId)
        {
            // New photo images are attached to the organisation of the saved account.
            var accountEntity = await this.AccountService.GetSavedAccountEntityAsync();
            var organisationId = accountEntity.OrganisationId;

            // The dog and its current level are read from the store again, rather than reusing
            // what InitializeAsync loaded.
            var existingDog = DogId.HasValue
                ? await this.DogService.FindAsync(DogId.Value)
                : null;

            var existingDogLevel = existingDog == null ? null //
                : await this.DogService.FindDogLevelAsync(existingDog.CurrentDogLevelId);

            var existingDogPhoto = await this.OrganisationDataService.FindOrganisationImageAsync(existingDog?.OrganisationImageIdPhoto);

            // ids

            var newId = DogId ?? Guid.NewGuid();
            // An existing dog keeps its current dog level Id, and the dog's CurrentDogLevelId is
            // always set to this value.
            var newDogLevelId = existingDogLevel?.Id ?? Guid.NewGuid();

            // entities

            var levelDogEntity = (existingDogLevel?.LevelId == Level.Value.Id) // if level is already saved, return null, otherwise return a new entity
                ? null
                : new DogLevelEntity
                {
                    Id = newDogLevelId,
                    DogId = newId,
                    LevelId = Level.Value.Id,
                    ObtainedDate = DateTime.Now,
                    IsDeleted = existingDogLevel?.IsDeleted ?? false,
                    IsEnabled = existingDogLevel?.IsEnabled ?? true,
                    HasPendingInsert = existingDogLevel == null,
                    HasPendingUpdate = existingDogLevel != null,
                    CreationDate = existingDogLevel?.CreationDate ?? DateTimeService.UtcNowOffset
                };

            // This must run before newPhotoId is computed, because a new image supplies its own
            // Id.
            var organisationDogPhotoEntity = GetPhotoChange(organisationId, existingDogPhoto);

            // Empty photo data leaves the dog with no photo id. Otherwise the stored image Id is
            // used or, when none exists, the Id of the image just built. That relies on
            // GetPhotoChange having built one whenever there is photo data but no stored image,
            // which the flags set in InitializeAsync and SetNewPhotoAsync keep true.
            Guid? newPhotoId = string.IsNullOrEmpty(photoBase64) ? null : (existingDogPhoto?.Id ?? organisationDogPhotoEntity.Id);

            // The owner comes from the clientId argument, not from ClientOwnerId. The pending
            // flags follow IsInsert.
            return new DogChange(new DogEntity
            {
                Id = newId,
                AggressiveConspecific = AggressiveConspecific,
                AggressiveHuman = AggressiveHuman,
                Reactive = Reactive,
                BirthDate = BirthDate.Value,
                BreedId = Breed?.Id,
                BreedIdSecondary = BreedSecondary?.Id,
                OriginEnum = Origin?.OriginEnum,
                ClientIdOwner = clientId,
                Fearful = Fearful,
                WorkWithMuzzle = WorkWithMuzzle,
                GenderEnum = Gender?.Value,
                IsNeutered = IsNeutered,
                LicenseChecked = LicenseChecked,
                Name = Name.Value,
                OrganisationImageIdPhoto = newPhotoId,
                VaccineChecked = VaccineChecked,
                GeneralComment = GeneralComment.Value,
                BehaviorComment = BehaviorComment.Value,
                VeterinaryName = VeterinaryName.Value,
                CurrentDogLevelId = newDogLevelId,
                IsDeleted = existingDog?.IsDeleted ?? false,
                IsEnabled = existingDog?.IsEnabled ?? true,
                HasPendingInsert = IsInsert,
                HasPendingUpdate = !IsInsert,
                CreationDate = existingDog?.CreationDate ?? DateTimeService.UtcNowOffset
            }, levelDogEntity, organisationDogPhotoEntity);
        }

        /// <summary>
        /// Gets the change details for an existing dog photo.
        /// </summary>
        /// <param name="organisationId">The organisation ID.</param>
        /// <param name="existingDogPhoto">The existing dog photo entity.</param>
        /// <returns>The change details for the dog photo.</returns>
        private OrganisationImageEntity GetPhotoChange(Guid organisationId, OrganisationImageEntity existingDogPhoto)
        {
            // An unchanged photo needs no image entity at all.
            if (!this.hasPhotoChanged)
            {
                return null;
            }

            if (existingDogPhoto == null)
            {
                // With no stored image and no new data, nothing is written.
                if (string.IsNullOrEmpty(photoBase64))
                {
                    return null;
                }
                else
                {
                    return new OrganisationImageEntity
                    {
                        Id = Guid.NewGuid(),
                        DescriptionEn = null,
                        DescriptionFr = null,
                        ImageBase64 = photoBase64,
                        ImageContentTypeEnum = ImageContentTypeEnum.DogPhoto,
                        OrganisationId = organisationId,
                        AllowUpdate = true,
                        HasPendingInsert = true,
                        HasPendingUpdate = false,
                        IsEnabled = true,
                        IsDeleted = false
                    };
                }
            }
            else
            {
                // The clone leaves the stored instance unchanged. A removed photo keeps its image
                // row, with empty data, and the dog's photo id is cleared.
                var entity = (OrganisationImageEntity)existingDogPhoto.Clone();
                // Null photo data is written as an empty string.
                entity.ImageBase64 = string.IsNullOrEmpty(photoBase64) ? string.Empty : photoBase64;
                entity.HasPendingUpdate = true;
                return entity;
            }
        }
    }
}
