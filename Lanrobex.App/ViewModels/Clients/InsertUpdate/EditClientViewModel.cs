/*
 * Backs the client create/edit form. Each editable field is a validatable wrapper whose Value the
 * form binds to, and each field also has a visibility flag. InitializeAsync must run first: it
 * records ClientId, which decides insert versus update through IsInsert, copies a stored client
 * into the wrappers when an id is given, and loads visibility from the organisation's "Clients"
 * field configuration. ValidateAll checks the wrappers, using data-annotation rules attached in
 * the constructor. GetClientChangeAsync turns the current values into a ClientEntity wrapped in a
 * ClientChange, and on update it keeps the stored client's UserId and CreationDate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Lanrobex.App.Services.Configuration;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.App.Views.Settings.OrganisationFieldConfiguration;
using Lanrobex.Application.Exceptions;
using Lanrobex.Application.Extensions;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Resources;
using Lanrobex.Domain.Enum;
using CommunityToolkit.Mvvm.Input;

namespace Lanrobex.App.ViewModels.Clients.InsertUpdate
{
    public class EditClientViewModel : ViewModelBase
    {
        /// <summary>
        /// Evaluated on every read. The Civility and IsProspectImage setters raise a change for
        /// this name so that bindings read it again.
        /// </summary>
        public Microsoft.Maui.Controls.ImageSource PhotoImageSource => Lanrobex.App.Helpers.ResourceHelper.GetClientImageSource();

        private Guid organisationId;
        public Guid OrganisationId
        {
            get => organisationId;
            set => SetProperty(ref organisationId, value);
        }

        #region FirstName
        /// <summary>
        /// The required flag is passed to the wrapper's constructor. The data-annotation rule for
        /// this field is added separately in AddValidations.
        /// </summary>
        private Services.Validations.ValidatableString firstName = new(required: true);

        public Services.Validations.ValidatableString FirstName
        {
            get => firstName;
            set
            {
                SetProperty(ref firstName, value);
            }
        }
        #endregion

        #region LastName
        private Services.Validations.ValidatableString lastName = new(required: true);

        public Services.Validations.ValidatableString LastName
        {
            get => lastName;
            set
            {
                SetProperty(ref lastName, value);
            }
        }
        #endregion

        /// <summary>
        /// Recomputed on every read from the current first name, last name and civility value; a
        /// null civility passes null. It is kept current by the Civility setter and by the Value
        /// handlers wired in the constructor.
        /// </summary>
        public string FullName => DisplayHelper.GetFullName(FirstName.Value, LastName.Value, Civility?.Value);

        #region BirthDate
        /// <summary>
        /// The two date wrappers are built with required: false, unlike the string wrappers above
        /// and below, which are all built with required: true.
        /// </summary>
        private Services.Validations.ValidatableObject<DateTime?> birthDate = new(required: false);

        public Services.Validations.ValidatableObject<DateTime?> BirthDate
        {
            get => birthDate;
            set
            {
                SetProperty(ref birthDate, value);
            }
        }
        #endregion

        #region ExternalId
        private Services.Validations.ValidatableString externalId = new(required: true);

        public Services.Validations.ValidatableString ExternalId
        {
            get => externalId;
            set
            {
                SetProperty(ref externalId, value);
            }
        }
        #endregion

        #region Civility
        /// <summary>
        /// Holds one of the entries in Civilities; InitializeAsync picks it by matching the entry's
        /// Value against the stored enum.
        /// </summary>
        private CivilityItemViewModel civility;
        public CivilityItemViewModel Civility
        {
            get => civility;
            set
            {
                // FullName and PhotoImageSource are raised after the backing field changes, so
                // bindings re-read the new civility.
                SetProperty(ref civility, value);
                OnPropertyChanged(nameof(PhotoImageSource));
                OnPropertyChanged(nameof(FullName));
            }
        }

        /// <summary>
        /// The first entry has a null Value and stands for an unset civility. InitializeAsync
        /// relies on this: a stored client with a null CivilityEnum matches it through First.
        /// </summary>
        private List<CivilityItemViewModel> civilities = new List<CivilityItemViewModel>
        {
            new CivilityItemViewModel(null, Lanrobex.Application.Resources.Resources_Strings.Generic_Unknown_Feminine),
            new CivilityItemViewModel(CivilityEnum.Mr,CivilityEnum.Mr.GetLabel()),
            new CivilityItemViewModel(CivilityEnum.Ms,CivilityEnum.Ms.GetLabel()),
        };

        public List<CivilityItemViewModel> Civilities
        {
            get => civilities;
            set
            {
                SetProperty(ref civilities, value);
            }
        }
        #endregion


        /// <summary>
        /// Set only by InitializeAsync in this class. For a new client it is true, and for an
        /// existing one it comes from MembershipService.IsProspectAsync.
        /// </summary>
        private bool isProspectImage;
        public bool IsProspectImage
        {
            get => isProspectImage;
            set
            {
                SetProperty(ref isProspectImage, value);
                // PhotoImageSource is derived, so it is raised here to refresh bindings when this
                // flag changes.
                OnPropertyChanged(nameof(PhotoImageSource));
            }
        }

        #region Email
        private Services.Validations.ValidatableString email = new(required: true);

        public Services.Validations.ValidatableString Email
        {
            get => email;
            set
            {
                SetProperty(ref email, value);
            }
        }
        #endregion

        #region Address1
        private Services.Validations.ValidatableString address1 = new(required: true);

        public Services.Validations.ValidatableString Address1
        {
            get => address1;
            set
            {
                SetProperty(ref address1, value);
            }
        }
        #endregion

        #region Address2
        private Services.Validations.ValidatableString address2 = new(required: true);

        public Services.Validations.ValidatableString Address2
        {
            get => address2;
            set
            {
                SetProperty(ref address2, value);
            }
        }
        #endregion

        #region Address3
        private Services.Validations.ValidatableString address3 = new(required: true);

        public Services.Validations.ValidatableString Address3
        {
            get => address3;
            set
            {
                SetProperty(ref address3, value);
            }
        }
        #endregion

        #region AddressComplement
        private Services.Validations.ValidatableString addressComplement = new(required: true);

        public Services.Validations.ValidatableString AddressComplement
        {
            get => addressComplement;
            set
            {
                SetProperty(ref addressComplement, value);
            }
        }
        #endregion

        #region ZipCode
        private Services.Validations.ValidatableString zipCode = new(required: true);

        public Services.Validations.ValidatableString ZipCode
        {
            get => zipCode;
            set
            {
                SetProperty(ref zipCode, value);
            }
        }
        #endregion

        #region City
        private Services.Validations.ValidatableString city = new(required: true);

        public Services.Validations.ValidatableString City
        {
            get => city;
            set
            {
                SetProperty(ref city, value);
            }
        }
        #endregion

        #region Phone1
        private Services.Validations.ValidatableString phone1 = new(required: true);

        public Services.Validations.ValidatableString Phone1
        {
            get => phone1;
            set
            {
                SetProperty(ref phone1, value);
            }
        }
        #endregion

        #region Phone2
        private Services.Validations.ValidatableString phone2 = new(required: true);

        public Services.Validations.ValidatableString Phone2
        {
            get => phone2;
            set
            {
                SetProperty(ref phone2, value);
            }
        }
        #endregion

        #region AddressComment
        private Services.Validations.ValidatableString addressComment = new(required: true);

        public Services.Validations.ValidatableString AddressComment
        {
            get => addressComment;
            set
            {
                SetProperty(ref addressComment, value);
            }
        }
        #endregion

        #region ContactComment
        private Services.Validations.ValidatableString contactComment = new(required: true);

        public Services.Validations.ValidatableString ContactComment
        {
            get => contactComment;
            set
            {
                SetProperty(ref contactComment, value);
            }
        }
        #endregion

        #region PrivateComment
        private Services.Validations.ValidatableString privateComment = new(required: true);

        public Services.Validations.ValidatableString PrivateComment
        {
            get => privateComment;
            set
            {
                SetProperty(ref privateComment, value);
            }
        }
        #endregion

        #region RegistrationDate
        private Services.Validations.ValidatableObject<DateTime?> registrationDate = new(required: false);

        public Services.Validations.ValidatableObject<DateTime?> RegistrationDate
        {
            get => registrationDate;
            set
            {
                SetProperty(ref registrationDate, value);
            }
        }
        #endregion

        #region IsVisible
        /// <summary>
        /// Every IsVisible_ flag starts false and is filled by RefreshFieldVisibilityAsync from the
        /// organisation field configuration. Until InitializeAsync has finished, all fields report
        /// hidden.
        /// </summary>
        private bool isVisible_Address1;
        public bool IsVisible_Address1
        {
            get => isVisible_Address1;
            set
            {
                SetProperty(ref isVisible_Address1, value);
            }
        }

        private bool isVisible_Address2;
        public bool IsVisible_Address2
        {
            get => isVisible_Address2;
            set
            {
                SetProperty(ref isVisible_Address2, value);
            }
        }

        private bool isVisible_Address3;
        public bool IsVisible_Address3
        {
            get => isVisible_Address3;
            set
            {
                SetProperty(ref isVisible_Address3, value);
            }
        }

        private bool isVisible_AddressComment;
        public bool IsVisible_AddressComment
        {
            get => isVisible_AddressComment;
            set
            {
                SetProperty(ref isVisible_AddressComment, value);
            }
        }

        private bool isVisible_AddressComplement;
        public bool IsVisible_AddressComplement
        {
            get => isVisible_AddressComplement;
            set
            {
                SetProperty(ref isVisible_AddressComplement, value);
            }
        }

        private bool isVisible_BirthDate;
        public bool IsVisible_BirthDate
        {
            get => isVisible_BirthDate;
            set
            {
                SetProperty(ref isVisible_BirthDate, value);
            }
        }

        private bool isVisible_City;
        public bool IsVisible_City
        {
            get => isVisible_City;
            set
            {
                SetProperty(ref isVisible_City, value);
            }
        }

        private bool isVisible_Civility;
        public bool IsVisible_Civility
        {
            get => isVisible_Civility;
            set
            {
                SetProperty(ref isVisible_Civility, value);
            }
        }

        private bool isVisible_ContactComment;
        public bool IsVisible_ContactComment
        {
            get => isVisible_ContactComment;
            set
            {
                SetProperty(ref isVisible_ContactComment, value);
            }
        }

        private bool isVisible_Email;
        public bool IsVisible_Email
        {
            get => isVisible_Email;
            set
            {
                SetProperty(ref isVisible_Email, value);
            }
        }

        private bool isVisible_ExternalId;
        public bool IsVisible_ExternalId
        {
            get => isVisible_ExternalId;
            set
            {
                SetProperty(ref isVisible_ExternalId, value);
            }
        }

        private bool isVisible_FirstName;
        public bool IsVisible_FirstName
        {
            get => isVisible_FirstName;
            set
            {
                SetProperty(ref isVisible_FirstName, value);
            }
        }

        private bool isVisible_LastName;
        public bool IsVisible_LastName
        {
            get => isVisible_LastName;
            set
            {
                SetProperty(ref isVisible_LastName, value);
            }
        }

        private bool isVisible_Phone1;
        public bool IsVisible_Phone1
        {
            get => isVisible_Phone1;
            set
            {
                SetProperty(ref isVisible_Phone1, value);
            }
        }

        private bool isVisible_Phone2;
        public bool IsVisible_Phone2
        {
            get => isVisible_Phone2;
            set
            {
                SetProperty(ref isVisible_Phone2, value);
            }
        }

        private bool isVisible_PrivateComment;
        public bool IsVisible_PrivateComment
        {
            get => isVisible_PrivateComment;
            set
            {
                SetProperty(ref isVisible_PrivateComment, value);
            }
        }

        private bool isVisible_RegistrationDate;
        public bool IsVisible_RegistrationDate
        {
            get => isVisible_RegistrationDate;
            set
            {
                SetProperty(ref isVisible_RegistrationDate, value);
            }
        }

        private bool isVisible_ZipCode;
        public bool IsVisible_ZipCode
        {
            get => isVisible_ZipCode;
            set
            {
                SetProperty(ref isVisible_ZipCode, value);
            }
        }
        #endregion

        /// <summary>
        /// Each read of this property builds a new AsyncRelayCommand. The command opens the field
        /// configuration page for the "Clients" table and reloads visibility only when the page
        /// returns OK.
        /// </summary>
        public ICommand DisplayMoreFieldsCommand => new AsyncRelayCommand(async () =>
        {
            try
            {
                var page = new OrganisationFieldConfigurationsPage("Clients");

                // The page is pushed through NavigationService and its OKCancelEnum result is
                // awaited. A cancel leaves the current visibility flags untouched.
                if (await NavigationService.PushWithResultAsync<OKCancelEnum>(page, true) == OKCancelEnum.OK)
                {
                    await RefreshFieldVisibilityAsync();
                }
            }
            catch (Exception ex)
            {
                // Any failure, from navigation or from the refresh, is handed to ExceptionService
                // instead of escaping the async command.
                await ExceptionService.HandleExceptionAsync(ex);
            }
        });

        /// <summary>
        /// Derived purely from ClientId: a null id means insert, so the value is only meaningful
        /// after InitializeAsync has set ClientId.
        /// </summary>
        public bool IsInsert
        {
            get => !ClientId.HasValue;
        }

        /// <summary>
        /// Only InitializeAsync assigns this, through the private setter. GetClientChangeAsync also
        /// reads it to choose between a new Guid and reloading the stored client.
        /// </summary>
        public Guid? ClientId
        {
            get;
            private set;
        }

        public EditClientViewModel()
        {
            // The handler is attached to the wrapper instance that exists at construction; a
            // wrapper later assigned through the FirstName setter does not get this handler. It
            // forwards only changes to Value, so FullName is raised once per edit.
            this.FirstName.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(this.FirstName.Value))
                {
                    OnPropertyChanged(nameof(FullName));
                }
            };

            this.LastName.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName == nameof(this.LastName.Value))
                {
                    OnPropertyChanged(nameof(FullName));
                }
            };

            // Rules are attached after the FullName handlers. Each rule reads the field through
            // its provider when validation runs, so the current Value is used each time.
            AddValidations();
        }

        /// <summary>
        /// Builds a ValidationContext provider for first name, last name, both phones and email,
        /// and attaches a DataAnnotationValidationRule for each. The other string wrappers get no
        /// rule here.
        /// </summary>
        private void AddValidations()
        {
            // Creates a fresh ClientDto holding only the first name, so the data annotations
            // declared on ClientDto.FirstName are checked against the value typed now.
            System.ComponentModel.DataAnnotations.ValidationContext firstNameContextProvider()
            {
                var clientDto = new Application.Responses.Client.ClientDto()
                {
                    FirstName = firstName.Value
                };

                // MemberName selects which ClientDto member's attributes apply. DisplayName
                // supplies the localized field label that validation messages can use.
                return new(clientDto, null, null)
                {
                    MemberName = nameof(clientDto.FirstName),
                    DisplayName = Lanrobex.Application.Resources.Resources_Strings.FieldLabel_Clients_FirstName
                };
            };

            // Same pattern as the first-name provider: a one-property ClientDto copy of the
            // current last name, validated under its own member name and label.
            System.ComponentModel.DataAnnotations.ValidationContext lastNameContextProvider()
            {
                var clientDto = new Application.Responses.Client.ClientDto()
                {
                    LastName = lastName.Value
                };

                return new(clientDto, null, null)
                {
                    MemberName = nameof(clientDto.LastName),
                    DisplayName = Lanrobex.Application.Resources.Resources_Strings.FieldLabel_Clients_LastName
                };
            };


            // Reads the raw Phone1 text; normalization through PhoneHelper happens only later in
            // GetClientChangeAsync, so validation sees the text as typed.
            System.ComponentModel.DataAnnotations.ValidationContext phone1ContextProvider()
            {
                var clientDto = new Application.Responses.Client.ClientDto()
                {
                    Phone1 = phone1.Value
                };

                return new(clientDto, null, null)
                {
                    MemberName = nameof(clientDto.Phone1),
                    DisplayName = Lanrobex.Application.Resources.Resources_Strings.FieldLabel_Clients_Phone1
                };
            };

            // Mirrors the Phone1 provider for the second phone number, with its own member name
            // and localized label.
            System.ComponentModel.DataAnnotations.ValidationContext phone2ContextProvider()
            {
                var clientDto = new Application.Responses.Client.ClientDto()
                {
                    Phone2 = phone2.Value
                };

                return new(clientDto, null, null)
                {
                    MemberName = nameof(clientDto.Phone2),
                    DisplayName = Lanrobex.Application.Resources.Resources_Strings.FieldLabel_Clients_Phone2
                };
            };

            // Validates the email against whatever annotations ClientDto.Email carries, using a
            // throwaway DTO built from the current value.
            System.ComponentModel.DataAnnotations.ValidationContext emailContextProvider()
            {
                var clientDto = new Application.Responses.Client.ClientDto()
                {
                    Email = email.Value
                };

                return new(clientDto, null, null)
                {
                    MemberName = nameof(clientDto.Email),
                    DisplayName = Lanrobex.Application.Resources.Resources_Strings.FieldLabel_Clients_Email
                };
            };

            // Each provider is passed as a delegate, not as a built context, so the DTO is rebuilt
            // from the latest value on every validation.
            this.FirstName.Validations.Add(new Lanrobex.App.Services.Validations.DataAnnotationValidationRule<string>(firstNameContextProvider));
            this.LastName.Validations.Add(new Lanrobex.App.Services.Validations.DataAnnotationValidationRule<string>(lastNameContextProvider));
            this.Phone1.Validations.Add(new Lanrobex.App.Services.Validations.DataAnnotationValidationRule<string>(phone1ContextProvider));
            this.Phone2.Validations.Add(new Lanrobex.App.Services.Validations.DataAnnotationValidationRule<string>(phone2ContextProvider));
            this.Email.Validations.Add(new Lanrobex.App.Services.Validations.DataAnnotationValidationRule<string>(emailContextProvider));
        }

        /// <summary>
        /// Returns a ResultDto instead of throwing, so callers can show the generic message. Only
        /// the six wrappers listed are checked; ExternalId, the address fields, the comments and
        /// BirthDate are not checked here.
        /// </summary>
        public Application.Responses.ResultDto ValidateAll()
        {
            // The && operators short-circuit at the first failure. For example, if FirstName
            // fails, Validate is never called on LastName, Phone1, Phone2, Email or
            // RegistrationDate in that pass.
            var isValid = this.FirstName.Validate()
                && this.LastName.Validate()
                && this.Phone1.Validate()
                && this.Phone2.Validate()
                && this.Email.Validate()
                && this.RegistrationDate.Validate();

            if (!isValid)
            {
                // One localized message covers every failure; details for each field come from the
                // wrappers that were actually validated.
                return Application.Responses.ResultDto.Fail(Lanrobex.Application.Resources.Resources_Strings.Error_FieldsMissingOrInvalid);
            }

            return Application.Responses.ResultDto.Success();
        }

        /// <summary>
        /// Must be awaited before the form is used, because ClientId, the loaded values and the
        /// visibility flags all depend on it. With a null id, no stored client is read.
        /// </summary>
        public async Task InitializeAsync(Guid? clientId = null)
        {
            // Assigned before the branch so that IsInsert is correct for everything that runs
            // afterwards, including GetClientChangeAsync.
            this.ClientId = clientId;

            if (this.ClientId.HasValue)
            {
                var entity = await this.ClientService.FindAsync(clientId.Value);

                if (entity == null)
                {
                    // A missing local record is treated as a data error and stops initialization
                    // before any field is overwritten.
                    throw new ApplicationDataException($"Invalid data : No local client found with Id='{clientId.Value}'");
                }

                this.Address1.Value = entity.Address1;
                this.Address2.Value = entity.Address2;
                this.Address3.Value = entity.Address3;
                this.AddressComment.Value = entity.AddressComment;
                this.AddressComplement.Value = entity.AddressComplement;
                this.BirthDate.Value = entity.BirthDate;
                this.City.Value = entity.City;
                // First throws if no entry's Value equals the stored enum. A null enum matches the
                // leading null entry, and Mr or Ms match their own entries.
                this.Civility = this.Civilities.First(civility => civility.Value == entity.CivilityEnum);
                this.ContactComment.Value = entity.ContactComment;
                this.Email.Value = entity.Email;
                this.ExternalId.Value = entity.ExternalId;
                this.FirstName.Value = entity.FirstName;
                this.LastName.Value = entity.LastName;
                this.Phone1.Value = entity.Phone1;
                this.Phone2.Value = entity.Phone2;
                this.PrivateComment.Value = entity.PrivateComment;
                this.RegistrationDate.Value = entity.RegistrationDate;
                this.ZipCode.Value = entity.ZipCode;

                // Decides the placeholder image for an existing client by asking MembershipService
                // about the client's id.
                IsProspectImage = await this.MembershipService.IsProspectAsync(entity.Id);
            }
            else
            {
                // A new client is always shown with the prospect image.
                IsProspectImage = true;
            }

            // Runs for both the insert and update paths, so the flags are filled even when no
            // client is loaded.
            await RefreshFieldVisibilityAsync();
        }

        /// <summary>
        /// Loads the "Clients" configuration list once, then asks ConfigurationService about each
        /// field name in turn. It is also rerun after the configuration page returns OK.
        /// </summary>
        private async Task RefreshFieldVisibilityAsync()
        {
            List<Lanrobex.App.DatabaseEntities.Configuration.OrganisationFieldConfigurationEntity> organisationFieldConfigurations = await ConfigurationService.GetAllOrganisationFieldConfigurationsByTableNameAsync("Clients");

            // nameof on ClientEntity members keeps each looked-up name equal to the entity
            // property name, so renaming a property changes the key as well.
            this.IsVisible_Address1 = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.Address1));
            this.IsVisible_Address2 = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.Address2));
            this.IsVisible_Address3 = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.Address3));
            this.IsVisible_AddressComment = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.AddressComment));
            this.IsVisible_AddressComplement = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.AddressComplement));
            this.IsVisible_BirthDate = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.BirthDate));
            this.IsVisible_City = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.City));
            // Civility is looked up by the literal "Civility" because the entity property is
            // CivilityEnum, and nameof would give that other name.
            this.IsVisible_Civility = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, "Civility");
            this.IsVisible_ContactComment = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.ContactComment));
            this.IsVisible_Email = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.Email));
            this.IsVisible_ExternalId = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.ExternalId));
            this.IsVisible_FirstName = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.FirstName));
            this.IsVisible_LastName = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.LastName));
            this.IsVisible_Phone1 = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.Phone1));
            this.IsVisible_Phone2 = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.Phone2));
            this.IsVisible_PrivateComment = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.PrivateComment));
            this.IsVisible_RegistrationDate = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.RegistrationDate));
            this.IsVisible_ZipCode = ConfigurationService.IsFieldVisible(organisationFieldConfigurations, nameof(Lanrobex.App.DatabaseEntities.Client.ClientEntity.ZipCode));
        }

        /// <summary>
        /// Builds the change from the form, but it neither saves it nor validates it, so callers
        /// are expected to run ValidateAll first. The organisation id comes from the saved account,
        /// not from this view model's OrganisationId property.
        /// </summary>
        public async Task<Services.Client.ClientChange> GetClientChangeAsync()
        {
            var accountEntity = await this.AccountService.GetSavedAccountEntityAsync();
            // Insert example: ClientId is null, so a new Guid is made, clientEntity stays null,
            // HasPendingInsert is true, HasPendingUpdate is false, and CreationDate is the current
            // UTC time.
            var clientId = this.ClientId ?? Guid.NewGuid();
            // On update, the stored client is reloaded only to carry over UserId and CreationDate.
            // If it is not found, the result is a null UserId and a current CreationDate.
            var clientEntity = this.ClientId.HasValue ? await this.ClientService.FindAsync(this.ClientId.Value) : null;

            var entity = new Lanrobex.App.DatabaseEntities.Client.ClientEntity()
            {
                Id = clientId,
                OrganisationId = accountEntity.OrganisationId,
                Address1 = this.Address1.Value,
                Address2 = this.Address2.Value,
                Address3 = this.Address3.Value,
                City = this.City.Value,
                AddressComment = this.AddressComment.Value,
                AddressComplement = this.AddressComplement.Value,
                BirthDate = this.BirthDate.Value,
                CivilityEnum = this.Civility?.Value,
                ContactComment = this.ContactComment.Value,
                Email = this.Email.Value,
                FirstName = this.FirstName.Value,
                LastName = this.LastName.Value,
                Phone1 = Lanrobex.Application.Helpers.PhoneHelper.Normalize(this.Phone1.Value),
                Phone2 = Lanrobex.Application.Helpers.PhoneHelper.Normalize(this.Phone2.Value),
                ZipCode = this.ZipCode.Value,
                ExternalId = this.ExternalId.Value,
                PrivateComment = this.PrivateComment.Value,
                RegistrationDate = this.RegistrationDate.Value,
                UserId = clientEntity?.UserId,
                IsDeleted = false,
                IsEnabled = true,
                HasPendingInsert = this.IsInsert,
                HasPendingUpdate = !this.IsInsert,
                CreationDate = clientEntity?.CreationDate ?? base.DateTimeService.UtcNowOffset
            };

            // The entity is handed back inside a ClientChange for the caller to apply; nothing in
            // this method writes to storage.
            return new Services.Client.ClientChange(entity);
        }
    }
}
