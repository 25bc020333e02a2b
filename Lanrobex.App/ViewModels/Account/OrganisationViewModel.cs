/*
 * Loads the signed-in user's organisation into editable, validated fields spread over four
 * screens, and sends the edited values back as an update request. InitializeAsync must run first:
 * it fills every field, builds the currency, country, time-zone and culture pick lists, and
 * selects the saved entries. The logo is edited apart from the other fields:
 * SetNewLogoOrganisation records a new or removed image, and UpdateOrganisationAsync sends that
 * change only if it was flagged. After a successful save, Result becomes Changed so the page that
 * opened this one can tell whether to reload.
 */
using Lanrobex.App.DatabaseEntities.Account;
using Lanrobex.App.DatabaseEntities.OrganisationData;
using Lanrobex.App.Helpers;
using Lanrobex.App.Services.Validations;
using Lanrobex.App.ViewModels.Base;
using Lanrobex.Application.Helpers;
using Lanrobex.Application.Requests.Account;
using Lanrobex.Application.Resources;
using Lanrobex.Application.Responses;
using Lanrobex.Domain.Enum;
using Lanrobex.Domain.Models.Helper;
using CommunityToolkit.Mvvm.Input;
using Sentry;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Windows.Input;
using Lanrobex.App.Controls;
using Lanrobex.Application.Extensions;

namespace Lanrobex.App.ViewModels.Account;

public class OrganisationViewModel : ViewModelBase
{
    #region Constants
    /// <summary>
    /// Width and height limits for a cropped logo, giving a 2:1 frame of 600 by 300.
    /// </summary>
    public const int LogoOrganisationMaxCropedWidth = 600;
    public const int LogoOrganisationMaxCropedHeight = 300;
    #endregion

    #region Fields
    ValidatableString organisationName = new ValidatableString(required: true);
    ValidatableString webSiteUrl = new ValidatableString(required: true);
    /// <summary>
    /// Holds the pending logo edit. A null value with the changed flag set means the logo was
    /// removed, while a false flag means the stored logo is left alone. Both are cleared only after
    /// the server accepts an update.
    /// </summary>
    private string? newLogoOrganisationBase64 = null;
    private bool hasLogoOrganisationChanged = false;

    private ImageSource logoOrganisationImageSource;
    private bool isLogoOrganisationImagePlaceHolder;
    ValidatableString phone = new ValidatableString(required: true);
    ValidatableString emailContact = new ValidatableString(required: true);

    private CurrencyTextViewModel currency;
    private List<CurrencyTextViewModel> currencies;

    ValidatableString address1 = new ValidatableString(required: true);
    ValidatableString address2 = new ValidatableString(required: false);
    ValidatableString address3 = new ValidatableString(required: false);
    ValidatableString zipCode = new ValidatableString(required: true);
    ValidatableString city = new ValidatableString(required: true);
    CountryTextViewModel? country;
    List<CountryTextViewModel>? countries;

    private TimeZoneViewModel? timeZone;
    private List<TimeZoneViewModel> timeZones;
    ValidatableString nationalNumber = new ValidatableString(required: true);

    ValidatableString duns = new ValidatableString(required: true);

    private CultureTextViewModel culture;
    private List<CultureTextViewModel> cultures;
    #endregion

    #region Params

    /// <summary>
    /// The result of this view model. Read it after pop to know if Changed.
    /// </summary>
    public ChangedEnum Result { get; set; } = ChangedEnum.Unchanged;

    public OrganisationEntity Organisation { get; set; }

    #region FIRST SCREEN
    public ImageSource LogoOrganisationImageSource
    {
        get => logoOrganisationImageSource;
        set => SetProperty(ref logoOrganisationImageSource, value);
    }

    /// <summary>
    /// Did we show a placeholder instead of the selected logo
    /// </summary>
    public bool IsLogoOrganisationImagePlaceHolder
    {
        get => isLogoOrganisationImagePlaceHolder;
        set => SetProperty(ref isLogoOrganisationImagePlaceHolder, value);
    }

    public ValidatableString OrganisationName
    {
        get => organisationName;
        set
        {
            SetProperty(ref organisationName, value);
        }
    }

    public CurrencyTextViewModel? Currency
    {
        get => currency;
        set => SetProperty(ref currency, value);
    }

    public List<CurrencyTextViewModel> Currencies
    {
        get => currencies;
        set => SetProperty(ref currencies, value);
    }

    public ValidatableString WebSiteUrl
    {
        get => webSiteUrl;
        set => SetProperty(ref webSiteUrl, value);
    }

    public ValidatableString Phone
    {
        get => phone;
        set => SetProperty(ref phone, value);
    }

    public ValidatableString EmailContact
    {
        get => emailContact;
        set => SetProperty(ref emailContact, value);
    }
    #endregion

    #region SECOND SCREEN
    public ValidatableString Address1
    {
        get => address1;
        set => SetProperty(ref address1, value);
    }

    public ValidatableString Address2
    {
        get => address2;
        set => SetProperty(ref address2, value);
    }

    public ValidatableString Address3
    {
        get => address3;
        set => SetProperty(ref address3, value);
    }

    public ValidatableString ZipCode
    {
        get => zipCode;
        set => SetProperty(ref zipCode, value);
    }

    public ValidatableString City
    {
        get => city;
        set => SetProperty(ref city, value);
    }

    public CountryTextViewModel Country
    {
        get => country;
        set
        {
            SetProperty(ref country, value);
            // NationalNumberName and NationalNumberPlaceholder are derived from Country, so the UI
            // is told to read them again whenever the country changes.
            OnPropertyChanged(nameof(NationalNumberName));
            OnPropertyChanged(nameof(NationalNumberPlaceholder));
        }
    }

    public List<CountryTextViewModel> Countries
    {
        get => countries;
        set => SetProperty(ref countries, value);
    }
    public TimeZoneViewModel? TimeZone
    {
        get => timeZone;
        set => SetProperty(ref timeZone, value);
    }
    public List<TimeZoneViewModel> TimeZones
    {
        get => timeZones;
        set => SetProperty(ref timeZones, value);
    }

    #endregion

    #region THIRD SCREEN
    public ValidatableString NationalNumber
    {
        get => nationalNumber;
        set => SetProperty(ref nationalNumber, value);
    }

    public ValidatableString DUNS
    {
        get => duns;
        set => SetProperty(ref duns, value);
    }

    /// <summary>
    /// If the helper has no label for the selected country, or no country is selected, a generic
    /// resource string is shown instead.
    /// </summary>
    public string NationalNumberName => OrganisationNationalNumberHelper.GetNationalNumberName(Country?.Value) ?? Resources_Strings.OrganisationNationalNumberName_Unknown;
    public string NationalNumberPlaceholder => OrganisationNationalNumberHelper.GetNationalNumberPlaceHolder(Country?.Value) ?? Resources_Strings.OrganisationNationalNumberPlaceholder_Unknown;
    #endregion

    #region FOURTH SCREEN
    public CultureTextViewModel Culture
    {
        get => culture;
        set => SetProperty(ref culture, value);
    }

    public List<CultureTextViewModel> Cultures
    {
        get => cultures;
        set => SetProperty(ref cultures, value);
    }
    #endregion
    #endregion

    #region Commands

    /// <summary>
    /// Each get returns a new command. Exceptions from the update end in ExceptionService rather
    /// than escaping the command.
    /// </summary>
    public ICommand UpdateOrganisationCommand { get => new AsyncRelayCommand(async () => { try { await UpdateOrganisationAsync(); } catch (Exception ex) { await ExceptionService.HandleExceptionAsync(ex); } }); }
    /// <summary>
    /// Removing the logo is the same as choosing a crop result of null: it flags a change with no
    /// image data.
    /// </summary>
    public ICommand DeleteLogoOrganisationCommand { get => new AsyncRelayCommand(async () => { try { SetNewLogoOrganisation(null); } catch (Exception ex) { await ExceptionService.HandleExceptionAsync(ex); } }); }

    #endregion

    #region Initial Validations

    public OrganisationViewModel()
    {
        AddValidations();
    }

    /// <summary>
    /// Adds a data-annotation rule to four of the fields. The other fields rely only on the
    /// required flag given to ValidatableString.
    /// </summary>
    private void AddValidations()
    {
        organisationName.Validations.Add(new DataAnnotationValidationRule<string>(() =>
        {
            // A throwaway request is built with only this one property set. With MemberName set,
            // the attributes declared on that member of UpdateOrganisationRequest are what get
            // checked, so the form follows the same rules as the request it will send.
            var context = new ValidationContext(new UpdateOrganisationRequest { Name = organisationName.Value });
            context.MemberName = "Name";
            return context;
        }));

        webSiteUrl.Validations.Add(new DataAnnotationValidationRule<string>(() =>
        {
            var context = new ValidationContext(new UpdateOrganisationRequest { WebSiteUrl = webSiteUrl.Value });
            context.MemberName = "WebSiteUrl";
            return context;
        }));

        phone.Validations.Add(new DataAnnotationValidationRule<string>(() =>
        {
            var context = new ValidationContext(new UpdateOrganisationRequest { Phone = phone.Value });
            context.MemberName = "Phone";
            return context;
        }));

        emailContact.Validations.Add(new DataAnnotationValidationRule<string>(() =>
        {
            var context = new ValidationContext(new UpdateOrganisationRequest { EmailContact = emailContact.Value });
            context.MemberName = "EmailContact";
            return context;
        }));
    }
    #endregion

    #region Methods

    /// <summary>
    /// Called by the view to initialize.
    /// </summary>
    public async Task InitializeAsync()
    {
        // The saved account gives the organisation id, the organisation gives the optional logo
        // image id, and the field values are copied from that entity.
        IsBusy = true;

        try
        {
            await Task.Yield(); // To avoid deepnest call of our MOBILE App

            var savedAccountEntity = await AccountService.GetSavedAccountEntityAsync();

            // organisation
            var organisation = await AccountService.GetSavedOrganisationEntityAsync(savedAccountEntity.OrganisationId);

            // The image store is queried only when the organisation has a logo id. Otherwise
            // organisationImage stays null and the placeholder is shown below.
            var organisationImage = organisation.OrganisationImageIdLogo.HasValue ? await OrganisationDataService.FindOrganisationImageAsync(organisation.OrganisationImageIdLogo.Value) : null;

            Organisation = organisation;

            OrganisationName.Value = organisation.Name;

            // A currency with a null ISO code gets empty display text and is sorted to the front
            // of the list.
            Currencies = CurrencyHelper.GetAllCurrencies().Select(currency => new CurrencyTextViewModel(currency.IsoCode, currency.IsoCode ?? "")).OrderBy(currencyItem => currencyItem.Text).ToList();

            // First throws if the saved currency code is not in the list. The catch below then
            // handles the error and leaves the fields after this point unset.
            Currency = Currencies.First(currencyItem => currencyItem.Value == organisation.IsoCurrencySymbol);

            WebSiteUrl.Value = organisation.WebSiteUrl;
            Phone.Value = organisation.Phone;
            EmailContact.Value = organisation.EmailContact;

            Address1.Value = organisation.Address1;
            Address2.Value = organisation.Address2;
            Address3.Value = organisation.Address3;
            ZipCode.Value = organisation.ZipCode;
            City.Value = organisation.City;

            Countries = CountryHelper.GetAllCountries().Select(country => new CountryTextViewModel(country.ThreeLetterIsoCode, country.ThreeLetterIsoCode ?? "")).OrderBy(countryItem => countryItem.Text).ToList();
            Country = Countries.First(countryItem => countryItem.Value == organisation.IsoCountryCode);

            // Time zones are not sorted, so they keep the order PlatformHelper returns.
            var timeZones = PlatformHelper.GetAllTimeZones().Select(timeZone => new TimeZoneViewModel(timeZone.Id, timeZone.DisplayName)).ToList();
            TimeZoneViewModel? currentTimeZone = timeZones.FirstOrDefault(timeZone => timeZone.Value == organisation.TimeZoneId);

            // A saved time zone id that this platform does not know is kept, not dropped. It is
            // added at the top with an "unknown" label, so saving without touching the picker
            // sends the same id back.
            if (currentTimeZone == null)
            {
                currentTimeZone = new TimeZoneViewModel(organisation.TimeZoneId, Resources_Strings.MyOrganisation_UnknownTimeZone);
                timeZones.Insert(0, currentTimeZone);
            }

            TimeZones = timeZones;
            TimeZone = currentTimeZone;

            NationalNumber.Value = organisation.NationalNumber;

            DUNS.Value = organisation.DUNS;

            // Culture falls back to en when the saved value has no entry. The First call throws
            // only if en itself is missing from CultureEnum.
            var cultures = EnumExtensions.ListFromEnum((CultureEnum cultureEnum) => new CultureTextViewModel(cultureEnum, cultureEnum.GetLabel())).ToList();
            CultureTextViewModel? initialCultureTextViewModel = cultures.FirstOrDefault(culture => culture.Value == organisation.PreferedCultureEnum);
            initialCultureTextViewModel ??= cultures.First(culture => culture.Value == CultureEnum.en);
            Cultures = cultures;
            Culture = initialCultureTextViewModel;

            // The placeholder flag is true exactly when no image could be built. That covers both
            // a missing logo record and base64 data that Base64ToImageSource returns null for.
            var imageLogoOrganisationSource = ImageHelper.Base64ToImageSource(organisationImage?.ImageBase64);
            LogoOrganisationImageSource = imageLogoOrganisationSource ?? ResourceHelper.NoLogoOrganisationImageSource;
            IsLogoOrganisationImagePlaceHolder = imageLogoOrganisationSource == null;
        }
        catch (Exception ex)
        {
            await ExceptionService.HandleExceptionAsync(ex);
        }
        finally
        {
            // Runs on failure too, so the view leaves its busy state and counts as initialized
            // even when loading stopped partway.
            IsBusy = false;
            IsInitialized = true;
        }
    }

    private async Task UpdateOrganisationAsync()
    {
        // Nothing is sent, and IsBusy is never set, when validation fails. Only a snackbar reports
        // the problem.
        if (!ValidateForm())
        {
            DialogService.ShowSnackBar(Resources_Strings.Error_FieldsMissingOrInvalid);
            return;
        }

        IsBusy = true;

        try
        {
            // The logo is sent as a flag plus data. For example, after a delete
            // HasLogoBase64Changed is true and LogoBase64 is null, and when the logo was never
            // touched both are false and null.
            var request = new UpdateOrganisationRequest
            {
                HasLogoBase64Changed = hasLogoOrganisationChanged,
                LogoBase64 = await GetNewLogoOrganisationBase64(),
                Name = OrganisationName.Value!,
                OrganisationId = Organisation.Id,
                Address1 = Address1.Value,
                Address2 = Address2.Value,
                Address3 = Address3.Value,
                City = City.Value,
                IsoCountryCode = Country.Value,
                IsoCurrencySymbol = Currency.Value,
                Phone = PhoneHelper.Normalize(Phone.Value),
                WebSiteUrl = WebSiteUrl.Value,
                ZipCode = ZipCode.Value,
                EmailContact = EmailContact.Value,
                TimeZoneId = TimeZone.Value,
                NationalNumber = NationalNumber.Value,
                DUNS = DUNS.Value,
                PreferedCultureEnum = Culture.Value
            };

            // This method has no catch. Errors pass through the finally, which clears IsBusy, and
            // on to the command's handler.
            ResultDto result = await AccountService.UpdateOrganisationOnlineAsync(request);

            if (result.Succeeded)
            {
                // The pending logo is cleared so that a second save does not send the same image
                // again.
                newLogoOrganisationBase64 = null;
                hasLogoOrganisationChanged = false;

                DialogService.ShowSnackBar(Resources_Strings.Generic_Saved);
                // Stays Changed even if a later save fails, because a successful update has
                // already happened.
                Result = ChangedEnum.Changed;
            }
            else
            {
                DialogService.ShowSnackBar(result.Message);
            }
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>
    /// Returns the new base64 only when a change is flagged and data is present. A removal and an
    /// untouched logo both yield null, and HasLogoBase64Changed tells them apart.
    /// </summary>
    private async Task<string?> GetNewLogoOrganisationBase64()
    {
        await Task.CompletedTask;

        if (hasLogoOrganisationChanged && newLogoOrganisationBase64 != null)
        {
            return newLogoOrganisationBase64;
        }

        return null;
    }

    /// <summary>
    /// Marks the logo as changed even when cropResult is null, so that passing null means "remove
    /// the logo". Only the preview shown and the pending fields change here: nothing is saved until
    /// the update command runs.
    /// </summary>
    public void SetNewLogoOrganisation(ImageCropperResult? cropResult)
    {
        hasLogoOrganisationChanged = true;
        newLogoOrganisationBase64 = cropResult?.ImageBase64;

        ImageSource? imageSource = null;

        if (newLogoOrganisationBase64 == null)
        {
            imageSource = ResourceHelper.NoLogoOrganisationImageSource;
        }
        else
        {
            imageSource = ImageHelper.Base64ToImageSource(newLogoOrganisationBase64);
        }

        LogoOrganisationImageSource = imageSource;
        IsLogoOrganisationImagePlaceHolder = newLogoOrganisationBase64 == null;
    }

    private bool ValidateForm()
    {
        // The && chain stops at the first field that fails. The fields after it are not validated
        // on this call and so show no error until the earlier field passes.
        bool isFormValid =
            organisationName.Validate() && webSiteUrl.Validate() && phone.Validate() && emailContact.Validate()
            && address1.Validate() && address2.Validate() && address3.Validate() && zipCode.Validate() && city.Validate();

        if (!isFormValid)
        {
            return false;
        }

        // The pickers are checked apart from the text fields because they have no validators. Each
        // one must hold a selection before the request can read its Value.
        if (Currency == null)
        {
            return false;
        }

        if (Country == null)
        {
            return false;
        }

        if (TimeZone == null)
        {
            return false;
        }

        if (Culture == null)
        {
            return false;
        }

        return true;
    }
    #endregion
}
